/*
 * Checks IniHelper's section-scoped reads and its writes against a temporary file. Existing keys
 * must be replaced in place. New keys are added at the end of their section, and a new section is
 * appended at the end of the file.
 */
using System.IO;
using BmpDataReadTest;
using Xunit;

namespace Tests
{
    public class IniHelperTests
    {
        [Fact]
        public void KeysAreReadReplacedInPlaceAndAdded()
        {
            IniHelper.FilePath = Path.GetTempFileName();
            File.WriteAllLines(IniHelper.FilePath, new[] { "[Path]", "FilePath=a.bin", "BauteRate=57600", "[Other]", "FilePath=b.bin" });
            Assert.Equal("57600", IniHelper.GetIniKeyValue("Path", "BauteRate", "1"));
            // The same key in two sections is read from the section asked for.
            Assert.Equal("b.bin", IniHelper.GetIniKeyValue("Other", "FilePath"));
            Assert.Equal("1", IniHelper.GetIniKeyValue("Path", "Missing", "1"));
            // A missing section with no default given reads as the empty string.
            Assert.Equal("", IniHelper.GetIniKeyValue("Missing", "FilePath"));

            IniHelper.WriteIniKey("Path", "FilePath", "c.bin");
            IniHelper.WriteIniKey("Path", "Port", "COM3");
            IniHelper.WriteIniKey("New", "Key", "1");
            // Port lands after BauteRate and before [Other], and FilePath keeps its original
            // position.
            Assert.Equal(new[] { "[Path]", "FilePath=c.bin", "BauteRate=57600", "Port=COM3", "[Other]", "FilePath=b.bin", "[New]", "Key=1" },
                File.ReadAllLines(IniHelper.FilePath));
        }
    }
}
