global using Globals = ObtaTix.Globals;
global using UtilityV1 = ObtaTix.UtilityV1;
global using ErrorLogIniWrite = ObtaTix.ErrorLogIniWrite;
global using Impersonation = FenriRo.Impersonation;
