using System.Data;
using jallaria.DBUtility;
namespace jallaria.BLL
{
    /// <summary>
    /// 产品（Article 表中 IsType='Products' 的行）
    /// </summary>
    public class Products
    {
        public DataSet GetListBySql(string strSql)
        {
            return DbHelperSQLite.Query(strSql);
        }
    }
}
