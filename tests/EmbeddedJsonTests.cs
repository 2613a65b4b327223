/*
 * Checks that the program assembly carries Newtonsoft.Json as an embedded resource, and that those
 * bytes load as an assembly named Newtonsoft.Json.
 */
using Intelligent_standby_list_cleaner_ISLC.Methods;
using System.IO;
using System.Reflection;
using Xunit;

namespace ISLC.Tests
{
    public class EmbeddedJsonTests
    {
        [Fact]
        public void ProgramCarriesNewtonsoftJsonUnderTheResolversName()
        {
            var program = typeof(SettingsManager).Assembly;

            // The name must match the embedded resource path exactly, because an unmatched name
            // gives a null stream.
            using (var stream = program.GetManifestResourceStream("Intelligent_standby_list_cleaner_ISLC.Resources.Newtonsoft.Json.dll"))
            using (var bytes = new MemoryStream())
            {
                stream.CopyTo(bytes);
                Assert.Equal("Newtonsoft.Json", Assembly.Load(bytes.ToArray()).GetName().Name);
            }
        }
    }
}
