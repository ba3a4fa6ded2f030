using System;
using System.Linq;
using System.Security;
using System.Security.Principal;
using System.Management;
using System.Management.Instrumentation;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text.RegularExpressions;


namespace ObtaTix
{
    class VssDEL
    {
        public static void ShadowCopyDel(String VSSid, String VSSpath, String user, String pass, String server)
        {
            varglobal.VssToDel = VSSid.Split(',');
            varglobal.VssPathToDel = VSSpath.Split(',');
            varglobal.NofVssToDel = varglobal.VssToDel.Count();

            //Creazione Credenziali (user/password) per aprire sessione PS
            string psUsername = user;
            string psPassword = pass;
            SecureString sPassword = new SecureString();
            foreach (char c in psPassword)
            {
                sPassword.AppendChar(c);
            }

            PSCredential myCreds = new PSCredential(psUsername, sPassword);

            //Creazione runspace
            Runspace run = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault());
            run.Open();
            Utility.log("Creazione e apertura Runspace");

            //Creazione PowerShell
            PowerShell ps = PowerShell.Create();
            ps.Runspace = run;
            Utility.log("Creazione Powershell");

            ps.Streams.Error.Clear();
            ps.Streams.Warning.Clear();

            //Comando impostazione credenziali
            ps.AddCommand("Set-Variable");
            ps.AddParameter("Name", "credenziali");
            ps.AddParameter("Value", myCreds);

            //Flag diagnostica loop eventi powershell
            varglobal.multibar = 0;
            varglobal.statesess = "Chiusa - Da inizializzare";
            varglobal.sessavail = "Non Disponibile - Da inizializzare";

            //Nome server racchiuso come stringa letterale PowerShell
            string quotedServer = "'" + (server ?? "").Replace("'", "''") + "'";

            //Script Powershell per l'eliminazione delle ShadowCopy sulla VM target in base all'ID
            String script =

                "$Error.Clear()" + Environment.NewLine +
                "[ObtaTix.varglobal]::WrongSessParam = $true" + Environment.NewLine +
                "try {Set-ExecutionPolicy RemoteSigned -Confirm:$false" + Environment.NewLine +
                "[void]($S = New-PSSession -Name RefreshVMList -ComputerName " + quotedServer + " -Credential $credenziali -ErrorAction Stop)" + Environment.NewLine +
                "[ObtaTix.varglobal]::WrongSessParam = $false" + Environment.NewLine +
                "[ObtaTix.varglobal]::statesess = $S.State" + Environment.NewLine +
                "[ObtaTix.varglobal]::sessavail = $S.Availability" + Environment.NewLine +
                
                "$dim = [ObtaTix.varglobal]::IndexDim" + Environment.NewLine +
                "$VolNum = [ObtaTix.varglobal]::NofVssToDel" + Environment.NewLine +

                "if ($VolNum -eq 1) {$VssIdArrayPS = [ObtaTix.varglobal]::VssToDel[0];$VssPathNamePS = [ObtaTix.varglobal]::VssPathToDel[0]; Invoke-Command -session $S -argumentlist $VssIdArrayPS,$VssPathNamePS -scriptblock {$shName=$args[0];$shpath=$args[1]; Get-SmbShare -Name $shName | Remove-SmbShare -Confirm:$false; $a = $shname; $b = $a.tolower(); $c = $b.replace(\"{\", \"\");$d = $c.replace(\"}\", \"\");$e = '\"{' +$d.tostring() + '}\"';cmd /c \"vssadmin delete shadows /shadow=$e /quiet\";cmd.exe /c RD /S /Q $shpath}}" +
                "else {Invoke-command -session $S -argumentlist $([ObtaTix.varglobal]::VssToDel),$([ObtaTix.varglobal]::VssPathToDel) -scriptblock {for ($i=0;$i -lt $args[0].count;$i++) {$shName=$args[0][$i];$shpath=$args[1][$i];Get-SmbShare -Name $shName | Remove-SmbShare -Confirm:$false;$a = $shname; $b = $a.tolower(); $c = $b.replace(\"{\", \"\");$d = $c.replace(\"}\", \"\");$e = '\"{' +$d.tostring() + '}\"';cmd /c \"vssadmin delete shadows /shadow=$e /quiet\";cmd.exe /c RD /S /Q $shpath}}}" + Environment.NewLine +
                
                "[ObtaTix.varglobal]::prova2 = " + '"' + "DELETE OK" + '"' + Environment.NewLine +
                "[ObtaTix.varglobal]::prova3 = "+ '"' + "DELETE FOLDER OK" + '"' + Environment.NewLine +
                "Remove-PSSession $S -ErrorAction stop}" + Environment.NewLine +

                "catch {"+ '"' + "ERRORE" + '"' + "; [ObtaTix.varglobal]::statusflag = $FALSE;[ObtaTix.varglobal]::flagfail = $true ; $Err = ($Error | select -unique); $ErrN = $Err.Count;" + Environment.NewLine +
                "$cat=new-object string[] $ErrN; $act=new-object string[] $ErrN; $Reas=new-object string[] $ErrN;$TargetN=new-object string[] $ErrN; $TargetT=new-object string[] $ErrN;$invkInfo=new-object string[] $ErrN; $ExceptMess=new-object string[] $ErrN;" + Environment.NewLine +
                "for ($i=0; $i -lt $ErrN ; $i++) {$cat[$i] = $Err.categoryinfo[$i].category.ToString();$act[$i]=$Err.categoryinfo[$i].Activity.ToString();$Reas[$i]=$Err.categoryinfo[$i].Reason.ToString();$TargetN[$i]=$Err.categoryinfo[$i].TargetName;$TargetT=$Err.categoryinfo[$i].TargetType;$invkInfo[$i]=$Err.invocationinfo[$i].positionmessage;$ExceptMess[$i]=$Err.exception[$i].message} ;" + Environment.NewLine +
                "[ObtaTix.ErrorLogIniWrite]::WriteError($ErrN, $cat, $act, $Reas, $TargetN, $TargetT, $invkInfo, $ExceptMess)}"
                ;

            ps.AddScript(script);
            Utility.log("Script DEL Caricato");
            
            //Registrazione degli eventi sui messaggi (dati aggiunti -------> Error_DataAdded)
            ps.Streams.Error.DataAdded += PSErrorAdd.Error_DataAdded;

            //Esecuzione script
            Utility.log("Avvio Istruzione DEL Powershell Invoke");
            varglobal.IfErr = false;
            varglobal.flagfail = false;
            IAsyncResult result = ps.BeginInvoke();
            Utility.log("Powershell Invoke DEL Avviato");
            bool callonce=false, callonce2=true;
            int loggedErr = 0;

            while (result.IsCompleted == false)
            {
                varglobal.FLAG = true;

                if (varglobal.ini.IniReadValue("STATUS", "Action", "") == "AB" && !callonce)
                {
                    varglobal.abortcalled = true;
                    ps.Stop();
                    callonce = true;
                }

                if (varglobal.statesess == "Opened" && varglobal.sessavail=="Available" && callonce2)
                {

                    Utility.log("STATO SESSIONE: " + varglobal.statesess);
                    Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);
                    varglobal.Sflag = false;
                    callonce2 = false;
                    varglobal.check = false;
                }
                
                if (varglobal.Sflag)
                {
                    if (varglobal.check)
                    {
                        Utility.log("STATO SESSIONE: " + varglobal.statesess);
                        Utility.log("DISPONIBILITA' SESSIONE: " + varglobal.sessavail);
                    }

                    string temp1 = varglobal.statesess; string temp2 = varglobal.sessavail;
                    if (varglobal.statesess == temp1 && varglobal.sessavail == temp2)
                    {
                        varglobal.check = false;
                    }
                    else
                    {
                        varglobal.check = true;
                    }

                }

                if (ps.Streams.Error.Count() != 0)
                {
                    for (; loggedErr < ps.Streams.Error.Count; loggedErr++)
                    {
                        ErrorRecord err = ps.Streams.Error[loggedErr];
                        varglobal.ErrorID = "PS_ERR";
                        varglobal.Error = err.ToString();
                        Utility.log(varglobal.ErrorID + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                        varglobal.Risultato = "E";
                    }
                }

            }

            // end invoke
            if (!callonce) ps.EndInvoke(result);
            
            //Conclusione Script Powershell
            if (varglobal.IfErr == false && ps.Streams.Error.Count() == 0 && varglobal.flagfail == false)
            {
                Utility.log("Sessione Aperta con successo, Nessun Errore PS, VSS C&SH ");
                Utility.log("Execution has stopped. The pipeline state: " + ps.InvocationStateInfo.State);
                varglobal.status = "F";
                varglobal.Risultato = "O";
            }
            else if (varglobal.IfErr == false && varglobal.flagfail == true)
            {
                Utility.log("Sessione Aperta con successo, Nessun Errore PS, VSSFailed-CheckFileINI ");
                Utility.log("Execution has stopped. The pipeline state: " + ps.InvocationStateInfo.State);
                varglobal.status = "F";

                //Creazione Errore generico per log Ixlebex (del backup abortito)
                varglobal.ErrorID = "VSS_CRerr";
                varglobal.Error = "One Or More VSS creation failed. Check Error[i] parameter to see errors for each failed operation";
                varglobal.Risultato = "E";
            }
            else
            {
                Utility.log("CRITIC_ERROR");

                //Creazione Errore generico per log Ixlebex (del backup abortito)
                varglobal.Error = "Errore critico. Verificare che l'utente abbia permessi da amministratore per la gestione di HyperV";
                varglobal.status = "F";
                varglobal.ErrorID = "CRITIC_FAILURE";
                varglobal.Risultato = "E";

            }

            //Iterazione e stampa degli errori             
            if (ps.Streams.Error.Count() != 0)
            {
                foreach (ErrorRecord err in ps.Streams.Error)
                {
                    varglobal.ErrorID = "EXCEXPT. ERR IN PS";
                    varglobal.Error = err.ToString();
                    Utility.log(varglobal.ErrorID + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                    varglobal.Risultato = "E";
                    varglobal.status = "F";
                }
            }

            //Conclusione Esecuzione powershell
            ps.Dispose();
            run.Close();
            
            Utility.log(varglobal.prova2);
            Utility.log(varglobal.prova3);
        }
    }
}
