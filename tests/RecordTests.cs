/*
 * Checks that the Indonetwork records use their property names, with case kept, as JSON keys in
 * both directions. It also checks that App's code store gives back a stored value, or an empty
 * string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obsalin;
using Xunit;

public class RecordTests
{
    [Fact]
    public void IndonetworkRecordsUsePropertyNamesAsJsonKeys()
    {
        var address = JObject.FromObject(new IndonetworkShowroomAddress { Pincode = "123", city = "Jakarta" });
        Assert.Equal("123", (string)address["Pincode"]);
        Assert.Equal("Jakarta", (string)address["city"]);

        var images = JsonConvert.DeserializeObject<IndonetworkUserImages>("{\"external_id\":\"x1\",\"height\":40,\"id\":7,\"url\":\"u\"}");
        Assert.Equal("x1", images.external_id);
        Assert.Equal(40, images.height);
        Assert.Equal(7, images.id);
        Assert.Equal("u", images.url);
    }

    [Fact]
    public void ProsesCodeGivesTheKeptCodeOrEmpty()
    {
        // Stored under the key "5/kept", so any other name under tool 5 finds nothing.
        App.IsiListKode(5, 301, "kept", "//div");
        Assert.Equal("//div", App.ProsesCode(5, "kept"));
        Assert.Equal("", App.ProsesCode(5, "other"));
    }
}
