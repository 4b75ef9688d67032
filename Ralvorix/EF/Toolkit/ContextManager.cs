using System;

namespace Ralvorix.EF.Toolkit
{
    /// <summary>
    /// Holds one context of the factory, made on first use and disposed with the manager.
    /// </summary>
    public sealed class ContextManager : IDisposable
    {
        private readonly IDbContextFactory dbContextFactory;
        private IDbContext context;

        public ContextManager(IDbContextFactory dbContextFactory)
        {
            this.dbContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
        }

        public IDbContext Context => context ??= dbContextFactory.Create();

        public void Dispose()
        {
            context?.Dispose();
        }
    }
}
