// Drop-down lists of the navigation menu: a link with rel="dropmenuN" shows the list whose id is dropmenuN.
var cssdropdown = {
    startchrome: function (id) {
        var links = document.getElementById(id).getElementsByTagName("a");
        for (var i = 0; i < links.length; i++) {
            var menu = document.getElementById(links[i].getAttribute("rel"));
            if (menu) this.bind(links[i], menu);
        }
    },
    bind: function (link, menu) {
        var timer;
        menu.style.position = "absolute";
        menu.style.visibility = "hidden";
        link.onmouseover = menu.onmouseover = function () {
            clearTimeout(timer);
            var r = link.getBoundingClientRect();
            menu.style.left = (r.left + window.pageXOffset) + "px";
            menu.style.top = (r.bottom + window.pageYOffset) + "px";
            menu.style.visibility = "visible";
        };
        link.onmouseout = menu.onmouseout = function () {
            timer = setTimeout(function () { menu.style.visibility = "hidden"; }, 300);
        };
    }
};
