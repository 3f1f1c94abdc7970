// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe), not Microsoft's:
// LINQ to SQL's calls on the connection, its commands and readers go on to SQLite (Mono.Data.Sqlite).
using System.Data.Common;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace System.Data.SqlServerCe
{
    public abstract class SqlCeConnection : DbConnection {}
    public abstract class SqlCeCommand : DbCommand {}
    public abstract class SqlCeDataReader : DbDataReader {}

    /// <summary>
    /// Only CreateConnection is overridden; other factory methods give DbProviderFactory's default
    /// null, unlike the real SQL Server Compact factory.
    /// </summary>
    public class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        public override DbConnection CreateConnection()
        {
            return (DbConnection)Forward.Wrap(DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection());
        }
    }

    // Hands each call on to the SQLite object, and wraps the connections, commands and readers it returns
    class Forward : RealProxy
    {
        private readonly object target;

        private Forward(Type type, object target) : base(type)
        {
            this.target = target;
        }

        public static object Wrap(object target)
        {
            Type type = target is DbConnection ? typeof(SqlCeConnection)
                : target is DbCommand ? typeof(SqlCeCommand)
                : target is DbDataReader ? typeof(SqlCeDataReader) : null;
            return type == null ? target : new Forward(type, target).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            try {
                object result = call.MethodBase.Invoke(target, call.Args);
                return new ReturnMessage(Wrap(result), null, 0, null, call);
            }
            catch (TargetInvocationException e) {
                return new ReturnMessage(e.InnerException, call);
            }
        }
    }
}
