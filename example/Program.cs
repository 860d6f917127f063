/*
 * Sends one test e-mail from the command line. argv[0] is the API key, which goes to main and to
 * the send, and argv[1] and argv[2] fill the sender and recipient e-mail slots of the
 * eighteen-slot argument array.
 */
using System;
using Peldarex.SendinBlue.Modelo;

namespace Peldarex.SendinBlue.Example
{
    public class Program
    {
        // Usage: dotnet run --project example -- <api-key> <sender e-mail> <recipient e-mail>
        public static void Main(String[] argv)
        {
            var key = argv[0];
            SendTransacEmail.main(key);
            String[] args = { "Peldarex", argv[1], "", "", argv[2], "", "", "", "", "<p>Hola</p>", "", "Prueba", "", "", "", "", "", "" };
            Console.WriteLine(SendTransacEmail.EnviarEmailTransac(args, new String[0], new String[0], "", key));
        }
    }
}
