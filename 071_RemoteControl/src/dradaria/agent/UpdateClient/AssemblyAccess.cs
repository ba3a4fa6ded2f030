using System.Runtime.CompilerServices;

// The probe maintenance service (043) records the files of a code drop through CodeDropStats.Add.
[assembly: InternalsVisibleTo("043_dradariaagent")]
