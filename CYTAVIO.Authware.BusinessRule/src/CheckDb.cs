using DataAccessCheckDBExists = CYTAVIO.Authware.DataAccess.CheckDBExists;

namespace CYTAVIO.Authware.BusinessRule
{
    /// <summary>
    /// Thin facade over the data-access check; the result is passed through unchanged.
    /// </summary>
    public static class CheckDb
    {
        /// <summary>
        /// 验证数据库是否存在
        /// </summary>
        public static bool CheckDbExist()
        {
            return DataAccessCheckDBExists.CheckDb();
        }
    }
}
