// Scrolls the content of the box id: direction 0 up, 1 down, 2 left, 3 right, step pixels every
// interval ms; where distance is above 0 it waits delay ms after each distance pixels.
function Marquee(id, direction, step, width, height, interval, delay, distance) {
    var box = document.getElementById(id), moved = 0;
    var prop = direction < 2 ? "scrollTop" : "scrollLeft";
    var max = direction < 2 ? box.scrollHeight - height : box.scrollWidth - width;
    var sign = direction % 2 == 0 ? 1 : -1;
    if (sign < 0) box[prop] = max;
    function tick() {
        var pos = box[prop] + sign * step;
        box[prop] = pos < 0 ? max : pos > max ? 0 : pos;
        moved += step;
        if (distance > 0 && moved >= distance) {
            moved = 0;
            setTimeout(tick, delay);
        } else {
            setTimeout(tick, interval);
        }
    }
    if (max > 0) setTimeout(tick, interval);
}
