/*
 * Puts every test class tagged "Calls" on one shared ProgramHost fixture.
 */
using Xunit;

namespace HDVC.Tests.Calls
{
    [CollectionDefinition("Calls")]
    public sealed class ProgramCollection : ICollectionFixture<ProgramHost> { }
}
