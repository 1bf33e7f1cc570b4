/*
 * Reads the branch, company and database settings from appSettings into static fields, and runs
 * select queries through whichever ADO.NET provider those settings name. The fields are read once,
 * when each class is first used, so later edits to the config file are not seen, and a missing key
 * leaves its field null. getdata takes its values as numbered parameters.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;
namespace OEUPDTSRT_IXDEFEN
{
    // The branch and company profile that the forms use, from App.config.
    public static class DLLModule
    {
        private static readonly System.Collections.Specialized.NameValueCollection cfg = ConfigurationManager.AppSettings;
        public static string sBranCode = cfg["sBranCode"];
        public static string sCompName = cfg["sCompName"];
        public static string sCompaddr = cfg["sCompaddr"];
        public static string sComptelno = cfg["sComptelno"];
        public static string sCompemailid = cfg["sCompemailid"];
        public static string sCompgstno = cfg["sCompgstno"];
        public static string sCompntnno = cfg["sCompntnno"];
    }

    public static class DBFunctions
    {
        // dsnCompType: the ADO.NET provider's invariant name; dsnCompStr: its connection string.
        public static string dsnCompType = ConfigurationManager.AppSettings["dsnCompType"];
        public static string dsnCompStr = ConfigurationManager.AppSettings["dsnCompStr"];

        // Runs a query and returns its rows; values are passed as parameters @p0, @p1, ...
        public static DataTable getdata(string type, string connection, string query, params object[] values)
        {
            DbProviderFactory factory = DbProviderFactories.GetFactory(type);
            DataTable dt = new DataTable();
            // Fill opens the closed connection itself and closes it afterwards; the using block
            // disposes it in every case.
            using (DbConnection cn = factory.CreateConnection())
            {
                cn.ConnectionString = connection;
                DbDataAdapter da = factory.CreateDataAdapter();
                da.SelectCommand = cn.CreateCommand();
                da.SelectCommand.CommandText = query;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter p = da.SelectCommand.CreateParameter();
                    // Parameter i is named p followed by i, so values[0] pairs with @p0 in the
                    // query and values[1] with @p1.
                    p.ParameterName = "p" + i;
                    p.Value = values[i];
                    da.SelectCommand.Parameters.Add(p);
                }
                da.Fill(dt);
            }
            return dt;
        }
    }

    public static class CommModule
    {
        public static double calcDiv(double a, double b)
        {
            // Only an exact zero divisor is caught: calcDiv(6, 4) gives 1.5, while calcDiv(6, 0)
            // gives 0 instead of infinity or NaN.
            return b == 0 ? 0 : a / b;
        }
    }
}
