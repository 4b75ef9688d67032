using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.Interfaces;
using Xunit;

namespace Tests.Service
{
    public class ActiveDirectoryTests
    {
        [Fact]
        public void TheServiceCollectionResolvesTheDirectory()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                Assert.IsType<ActiveDirectory>(provider.GetRequiredService<IActiveDirectory>());
            }
        }
    }
}
