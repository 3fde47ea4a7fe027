using System.Data.SqlClient;
using System.Linq;
using EvtaNex;
using EvtaNex.Authentication;
using EvtaNex.Sql;
using Tests.Common;
using Xunit;

namespace Tests.Base
{
    public class BaseTests
    {
        [Fact]
        public void PasswordEncryptsAndDecryptsBack()
        {
            string encrypted = "s3cret!".ConvertToSecureString().ReturnEncryptedPassword();

            Assert.NotEqual("s3cret!", encrypted);
            Assert.Equal("s3cret!", encrypted.ReturnDecryptedPassword().ConvertToUnsecureString());
        }

        [Fact]
        public void ConnectionReachesTheDatabaseThroughSqlHelper()
        {
            SqlStandIn.Execute("DYNAMICS", "INSERT INTO SY01500 (INTERID, CMPANYID, CMPNYNAM) VALUES (@id, @no, @name)",
                "@id", "BASE1", "@no", (short)77, "@name", "Base Company");
            var conn = new Connection { Server = SqlStandIn.Server, SysDatabase = "DYNAMICS", User = "sa", Password = "sa".ConvertToSecureString() };
            conn.Init();

            var names = new SqlConnection(conn.ConnStr).SqlExecuteQuery("DYNAMICS", "SELECT CMPNYNAM FROM SY01500 WHERE CMPANYID = 77").ToList();

            Assert.Equal(new[] { "Base Company" }, names.Select(n => n.Trim()));
        }
    }
}
