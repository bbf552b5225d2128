// Stand-in for the Emirates ID Toolkit SDK and the card reader, written from this program's calls.
// A reader is a file: card data as JSON (CardPublicData, photo and signature as Base64, plus
// CardVersion) when an Emirates ID is inserted, empty when no card is.
using System.IO;
using Newtonsoft.Json.Linq;
using AE.EmiratesId.IdCard.DataModels;
using AE.EmiratesId.IdCard.DataModels.Exceptions;

namespace AE.EmiratesId.IdCard
{
    public class CardReader
    {
        private readonly string file;
        private JObject card;

        internal CardReader(string file)
        {
            this.file = file;
        }

        internal string ReadCardFile()
        {
            return File.ReadAllText(file).Trim();
        }

        public void Connect()
        {
            string text = ReadCardFile();
            if (text.Length == 0)
            {
                throw new ToolkitException("Failed to establish connection with smartcard");
            }
            card = JObject.Parse(text);
        }

        public CardPublicData ReadPublicData(string requestId, bool photo, bool signature, bool address, bool nonModifiable, bool modifiable)
        {
            return card.ToObject<CardPublicData>();
        }

        public int GetCardVersion()
        {
            int? version = (int?)card["CardVersion"];
            if (version == null)
            {
                throw new ToolkitException("Card version is not available");
            }
            return version.Value;
        }

        public void Disconnect()
        {
            card = null;
        }
    }
}
