using System;
using System.IO;
using System.Windows.Forms;
using AE.EmiratesId.IdCard;
using Newtonsoft.Json.Linq;
using Xunit;

namespace EIDConsoleAppv2
{
    // One class: every test sets EID_READERS, so none may run beside another.
    public class ControllerTests
    {
        /// <summary>
        /// The object is left unclosed so that each test can append a CardVersion field or just a
        /// closing brace. The padded residency number and the empty name part check trimming and
        /// joining.
        /// </summary>
        const string Card = "{\"IdNumber\":\"784-1990-1234567-1\","
            + "\"NonModifiablePublicData\":{\"FullNameEnglish\":\"SARA,AHMED,,KHAN\"},"
            + "\"ModifiablePublicData\":{\"ResidencyNumber\":\" 201/2019/1234567 \"},"
            + "\"CardHolderPhoto\":\"AQID\",\"HolderSignatureImage\":\"BAUG\"";

        // Makes a reader folder holding the given reader files and points EID_READERS at it.
        static void Readers(params string[] files)
        {
            // A new Guid folder per call keeps files from earlier calls, even within the same
            // test, out of the reader list.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            for (int i = 0; i < files.Length; i++)
            {
                // ListReaders sorts ordinally, so reader index follows argument order only up to
                // ten files, since reader10 sorts before reader2.
                File.WriteAllText(Path.Combine(folder, "reader" + i), files[i]);
            }
            Environment.SetEnvironmentVariable("EID_READERS", folder);
        }

        [Fact]
        public void MainCopiesTheCardAsJsonToTheClipboard()
        {
            Readers("", Card + ",\"CardVersion\":3}");
            // Main gets no arguments. The empty first reader is passed over because
            // GetReaderWithEmiratesId takes the first non-empty file.
            typeof(Controller).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });

            JObject json = JObject.Parse(Clipboard.GetText());
            Assert.True((bool)json["HasData"]);
            Assert.Equal("", (string)json["Error"]);
            Assert.Equal("784-1990-1234567-1", (string)json["EIDNumber"]);
            // Commas become single spaces and the empty part is dropped.
            Assert.Equal("SARA AHMED KHAN", (string)json["Name"]);
            Assert.Equal("201/2019/1234567", (string)json["ResidencyNumber"]);
            Assert.Equal("3", (string)json["cardVersion"]);
            Assert.Equal(Convert.ToBase64String(new byte[] { 1, 2, 3 }), (string)json["Photo"]);
            Assert.Equal(Convert.ToBase64String(new byte[] { 4, 5, 6 }), (string)json["Signature"]);
        }

        [Fact]
        public void ReadCardReportsWhyThereIsNoData()
        {
            // With no files, ListReaders throws, and the controller is expected to replace that
            // message with its own.
            Readers();
            EIDModel model = new Controller().readCard();
            Assert.False(model.HasData);
            Assert.Equal("No smartcard reader connected.", model.Error);

            Readers("");
            model = new Controller().readCard();
            Assert.False(model.HasData);
            Assert.Equal("Card is not inserted, or wrongly inserted.", model.Error);

            // Text that is not JSON fails in Connect's parse, so only a non-empty error is
            // required.
            Readers("not a card");
            model = new Controller().readCard();
            Assert.False(model.HasData);
            Assert.NotEmpty(model.Error);
        }

        [Fact]
        public void GetCardVersionGivesTheVersionOrTheError()
        {
            // The second card has no CardVersion, so GetCardVersion throws and the controller
            // returns the exception's message.
            Readers(Card + ",\"CardVersion\":4}", Card + "}");
            CardReader[] readers = new Toolkit(true, null).ListReaders();
            readers[0].Connect();
            readers[1].Connect();

            Assert.Equal("4", new Controller().getCardVersion(ref readers[0]));
            Assert.Equal("Card version is not available", new Controller().getCardVersion(ref readers[1]));
        }
    }
}
