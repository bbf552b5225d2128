/*
 * Reads the card once and puts the model, serialized to JSON by Newtonsoft, on the Windows
 * clipboard whether or not the read succeeded.
 */
using System;

using System.Security.Cryptography.X509Certificates;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using AE.EmiratesId.IdCard;
using AE.EmiratesId.IdCard.DataModels.Enumerations;
using Newtonsoft.Json.Serialization;
using AE.EmiratesId.IdCard.DataModels;
using System.Windows.Forms;

namespace EIDConsoleAppv2
{
    class Program
    {
      
        /// <summary>
        /// Windows Forms clipboard calls need the main thread to run as a single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Controller ctrlobj = new Controller();
            EIDModel objEID = ctrlobj.readCard();
            if (objEID.HasData)
            {
                Clipboard.SetText(JsonConvert.SerializeObject(objEID));
            }
            else
            {
                Clipboard.SetText(JsonConvert.SerializeObject(objEID));
            }
        }
    }
}
