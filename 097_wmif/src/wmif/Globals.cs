global using Globals = ObtaTix.Globals;
