using System;
using System.IO;
using System.Text;
namespace Peldarex.SendinBlue
{
    public class DecomposePemFile
    {

        public string decrypt(string filePath)            //Function to Convert From .PEM to .XML
        {
            try {
                StreamReader reader = new StreamReader(filePath);
                string line;
                string encrypted = "";
                int num = 0;
                bool found = false;
                using (reader)
                while ((line = reader.ReadLine()) != null)//Read .PEM file lines
                {
                    // Only lines 11 to 47 of the file are examined (counting from zero); the
                    // header lines and anything past this window are never read.
                    if (num > 10 & num < 48)             //Exclude the comments .PEM file
                    {
                        if (!found)                      //While the value of found is false, search for the first line of the .XML content
                        {
                            // Each line is decoded on its own, so every line in the window must be
                            // valid Base64 or FromBase64String throws and the catch returns the
                            // message text.
                            if (Base64Decode(line).Contains("<CAF version="))
                            {
                                found = true;            //Change the value of found when the FIRST file line Correct .XML file. Starting point
                                encrypted = encrypted + line;
                            }
                        }
                        else                             //While the value of found is true, the lines belong to the .XML content
                        {
                            // Lines are concatenated without separators, so the joined string
                            // decodes as one Base64 block only if each line except the last has a
                            // length that is a multiple of four.
                            encrypted = encrypted + line;
                            if (Base64Decode(line).Contains("</CAF>"))
                            {
                                found = false;           //Change the value of found when the LAST file line Correct .XML file. End point
                            }
                        }
                    }
                    num++;                               //Increment the counter of .PEM file's lines
                }
                // With no CAF start line in the window, encrypted stays empty and decodes to an
                // empty string, which is what produces "Error".
                string decrypted = Base64Decode(encrypted);//Decode the collected lines
                if (decrypted == "")
                {
                    return "Error";
                }
                else
                {
                    string finalXml = ReturnXml(decrypted);//Correct lines Format
                    return finalXml;
                }
            }
            catch (Exception e) { return "Debe seleccionar un archivo."; }
        }

        private string Base64Decode(string base64EncodedData)//Function to Decode a Base64 String
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        private string ReturnXml(string trashString)      //Function to Format Lines
        {
            // If no "<CAF" is present, pFrom is -1 and Substring throws; this is caught by
            // decrypt.
            int pFrom = trashString.IndexOf("<CAF");      //Delete Trash
            string result;
            int pTo;
            result = trashString.Substring(pFrom);
            pTo = result.IndexOf("</CAF>");               // Get position in a String without trash
            // Six is the length of "</CAF>", so the closing tag is kept and anything after it is
            // dropped.
            result = result.Substring(0, pTo + 6);        // Chop the String and delets the trash.
            string toReplace = " version=\"1.0\"";        //Define structure to change
            // Every occurrence of this attribute text is removed, not just the one on the root
            // element.
            result = result.Replace(toReplace, "");       // Delete structure in the String
            return result;                                //Return Formated String
        }
    }
}
