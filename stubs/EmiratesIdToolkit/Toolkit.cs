// Stand-in for the Emirates ID Toolkit SDK and the card reader, written from this program's calls.
// Each file in the folder named by EID_READERS is one connected reader (see README).
using System;
using System.IO;
using AE.EmiratesId.IdCard.DataModels.Exceptions;

namespace AE.EmiratesId.IdCard
{
    public class Toolkit
    {
        // The stand-in needs no mode or config: the arguments are taken and not used.
        public Toolkit(bool inProcess, string config)
        {
        }

        public CardReader[] ListReaders()
        {
            string folder = Environment.GetEnvironmentVariable("EID_READERS");
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
            if (files.Length == 0)
            {
                throw new ToolkitException("No smartcard readers available");
            }
            Array.Sort(files, StringComparer.Ordinal);
            return Array.ConvertAll(files, file => new CardReader(file));
        }

        public CardReader GetReaderWithEmiratesId()
        {
            return Array.Find(ListReaders(), reader => reader.ReadCardFile().Length > 0);
        }
    }
}
