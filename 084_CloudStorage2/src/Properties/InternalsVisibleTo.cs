using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("084_CloudStorage2.Tests")]
