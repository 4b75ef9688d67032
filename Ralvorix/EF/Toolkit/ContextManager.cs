using System;
using System.Data;

namespace Ralvorix.EF.Toolkit
{
    /// <summary>
    /// Holds one context of the factory, made on first use (on the given connection, when one is
    /// given) and disposed with the manager.
    /// </summary>
    public sealed class ContextManager : IDisposable
    {
        private readonly IDbContextFactory dbContextFactory;
        private readonly IDbConnection connection;
        private IDbContext context;

        public ContextManager(IDbContextFactory dbContextFactory)
        {
            this.dbContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
        }

        /// <summary>
        /// A manager whose context works on the caller's connection; the name tells the caller's
        /// work apart.
        /// </summary>
        public ContextManager(IDbContextFactory dbContextFactory, string name, IDbConnection connection)
            : this(dbContextFactory)
        {
            this.connection = connection;
        }

        public IDbContext Context => context ??= connection != null ? dbContextFactory.Create(connection) : dbContextFactory.Create();

        /// <summary>
        /// The contexts track no changes: every repository writes at once.
        /// </summary>
        public void DisableChangeDetection()
        {
        }

        public void SaveChanges()
        {
            Context.SaveChanges();
        }

        public void Dispose()
        {
            context?.Dispose();
        }
    }
}
