/*
 * Reads an inserted ID card's public data through the card toolkit and flattens it into an
 * EIDModel. readCard loads an optional config file, builds the Toolkit, finds a reader holding a
 * card, connects, reads public data under a fresh random request id, tries the card version,
 * disconnects and copies selected fields. Every failure is caught and returned as a model with
 * HasData false and a message in Error, so callers never see an exception.
 */
using AE.EmiratesId.IdCard;
using AE.EmiratesId.IdCard.DataModels;
using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using AE.EmiratesId.IdCard.DataModels.Enumerations;
using System.Security.Cryptography;
using AE.EmiratesId.IdCard.DataModels.Exceptions;
using AE.EmiratesId.IdCard.DataModels.Responses;

namespace EIDConsoleAppv2
{
    class Controller
    {
        public EIDModel readCard()
        {
            EIDModel model = new EIDModel();
            try
            {
                // Stays null when the config file is absent, and that null is what the Toolkit
                // constructor receives.
                string configval = null;
                string configfile = AppDomain.CurrentDomain.BaseDirectory;
                configfile += @"config_ag_ap";

                if (System.IO.File.Exists(configfile))
                {
                    configval = System.IO.File.ReadAllText(configfile);
                }
                Toolkit tk = new Toolkit(true, configval);

                CardReader[] cardReaders = tk.ListReaders();

                // An empty reader list is checked before looking for a card, so "no reader" and
                // "no card" give different messages.
                if (cardReaders.Length == 0)
                {
                    throw new Exception("No card reader connected.");
                }

                CardReader reader = tk.GetReaderWithEmiratesId();

                if (reader == null)
                {
                    throw new Exception("Card is not inserted, or wrongly inserted.");
                }
                else
                {
                    reader.Connect();

                    string requestId = GenerateRequestId();
                    CardPublicData cardPublicData = reader.ReadPublicData(requestId, true, true, true, true, true);

                    try
                    {
                        // Its own try means a ToolkitException here leaves cardVersion null
                        // without losing the public data already read.
                        int cardVersion = reader.GetCardVersion();
                        model.cardVersion = cardVersion.ToString();
                    }
                    catch (ToolkitException)
                    {

                    }
                  

                    reader.Disconnect();
                    model.EIDNumber = cardPublicData.IdNumber;
                    // A null full name makes RemoveComma throw, which the general catch below
                    // turns into an error model.
                    model.Name = RemoveComma(cardPublicData.NonModifiablePublicData.FullNameEnglish);

                    if (cardPublicData.ModifiablePublicData.ResidencyNumber != null)
                        model.ResidencyNumber = cardPublicData.ModifiablePublicData.ResidencyNumber.Trim();

                    if (cardPublicData.CardHolderPhoto != null)
                    {
                        model.Photo = Convert.ToBase64String(cardPublicData.CardHolderPhoto);
                    }
                    if (cardPublicData.HolderSignatureImage != null)
                    {
                        model.Signature = Convert.ToBase64String(cardPublicData.HolderSignatureImage);
                    }
                    model.Developed_by = "Sample Developer https://www.developer.example dev@developer.example 0500000000";
                    model.HasData = true;
                    model.Error = "";
                    return model;
                  
                }
            }
            catch (ToolkitException ex)
            {
                model.HasData = false;
                // Two toolkit messages are matched by exact text and reworded; any other toolkit
                // message passes through unchanged.
                if (ex.Message.ToString() == "No smartcard readers available")
                {
                    model.Error = "No smartcard reader connected.";
                }
                else if (ex.Message.ToString() == "Failed to establish connection with smartcard")
                {
                    model.Error = "Emirates ID not inserted in cardreader, or not inserted properly.";
                }
                else {
                    model.Error = ex.Message.ToString();
                }
                    return model;
            }
            catch (Exception ex)
            {
                model.HasData = false;
                model.Error = ex.Message.ToString();
                return model;
            }
        }
        public string getCardVersion(ref CardReader cardReader)
        {
            try
            {
                int cardVersion = cardReader.GetCardVersion();
                return cardVersion.ToString();
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            
        }
        /// <summary>
        /// Base64 of 40 random bytes is 56 characters ending in "==", since the last 3-byte group
        /// holds only one byte.
        /// </summary>
        public static string GenerateRequestId()
        {
            byte[] randomBytes = new byte[40];
            using (RandomNumberGenerator r = RandomNumberGenerator.Create())
            {
                r.GetBytes(randomBytes);
            }
            return Convert.ToBase64String(randomBytes);
        }
        /// <summary>
        /// Splits on commas, trims each piece, drops empty ones and joins the rest with single
        /// spaces; "A,, B ,C" gives "A", "", " B ", "C" and returns "A B C".
        /// </summary>
        public static string RemoveComma(string value)
        {
            string finalvalue = "";
            string[] valsplit = value.Split(',');
            foreach (string temp in valsplit)
            {
                if (temp.Trim().Length > 0)
                    finalvalue = finalvalue + temp.Trim() + " ";
            }
            return finalvalue.Trim();
        }
    }
}
