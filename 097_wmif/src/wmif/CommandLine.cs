using System;
using System.Linq;

namespace wmif
{
    #region Command line
        class CommandLineParameters
        {
            public string SourceApplication { get; set; }
            public string Command { get; set; }
            public string Host { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
            public string VirtualMachineName { get; set; }
            public bool Logging { get; set; }
            public string Outputfile { get; set; }
        }

        class CommandLine
        {
            internal static CommandLineParameters Parameters;
            
            private static string FindParameter(string parameterName)
            {
                string cmd = Environment.CommandLine.ToLower();
                string param = " /" + parameterName.ToLower();
                string param2 = " -" + parameterName.ToLower();

                if (cmd.Contains(param) || cmd.Contains(param2)) // verifico la presenza del parametro  (/SOURCE)
                {
                    // cerco l'ultima posizione del parametro 
                    int parameterPosition = cmd.LastIndexOf(param);
                    // se lastindexof lo trova in posiione 0, indexof non lo trova, quindi salta a ritroso
                    if (parameterPosition <= 0)
                        parameterPosition = cmd.LastIndexOf(param2);



                    //valore 
                    if (parameterPosition > 0)
                    {
                        // posiziono il puntatore alla fine del parametro (+2 per /, 1 per spazio)
                        int startPosition = parameterPosition + 2 + parameterName.Length + 1;
                        if (startPosition >= cmd.Length)
                            return ""; // parametro vuoto

                        // verifico se il prossimo carattere è apici doppi, dato che potrebbe esserci un path con spazi all'interno
                        int valueLength = 0;
                        if (cmd[startPosition] == '\"')
                        {
                            int i = cmd.IndexOf('\"', startPosition + 1); // cerco il prossimo apice
                            if (i <= 0)
                                i = cmd.Length;

                            valueLength = i - startPosition - 1; // |_/PROGRAM11 /PROGRAM = 2 |/PROGRAM11 /PROGRAM (senza quote) = 8 - 5 - 1 = 2;
                            startPosition++; // aumento di 1 per saltare il quote iniziale

                        }
                        else
                        {
                            int i = cmd.IndexOf(' ', startPosition); // cerco lo spazio successivo che indica fina del parametro
                            if (i <= 0)
                                i = cmd.Length;

                            valueLength = i - startPosition; // senza quote |_/PROGRAM1 /PROGRAM = 4 |/PROGRAM1 /PROGRAM = 9 - 5;
                        }

                        return Environment.CommandLine.Substring(startPosition, valueLength);
                    }
                    else
                        return ""; // parametro vuoto
                }
                else
                    return ""; // parametro non esiste
            }

        #region Verify Parameter Secirity
            internal static bool CheckParameters()
            {
                string SourceApplication = FindParameter("source");
                string Command = FindParameter("command").ToUpper();
                string Username = FindParameter("user");
                string Password = FindParameter("password");
                string Host = FindParameter("host");
                string virtualmachine = FindParameter("virtualmachine");
                string logging = FindParameter("logging");
                string outputfile = FindParameter("Outputfile");

                string variabili = UtilityVarie.HashMD5(Username + Password + "-" + Host);

                bool secure = (SourceApplication == variabili);

                Parameters = new CommandLineParameters()
                {
                    SourceApplication = SourceApplication,
                    Command = Command,
                    Host = Host,
                    Username = Username,
                    Password = Password,
                    Logging = (logging.ToLower() == "yes"),
                    VirtualMachineName = virtualmachine,
                    Outputfile = outputfile
                };

                if (secure)
                    return true;

                return false;
            }
            internal static bool checkCMD(string command)
            {
                bool esiste = false;
                for (int i = 0; i < Globals.accepted_command.Length; i++)
                {
                    if (Globals.accepted_command[i] == command)
                    {
                        esiste = true;
                        break;
                    }
                }

                return esiste;

            }
            #endregion

        #endregion
    }

}
