using System.Reflection;

[assembly: AssemblyVersion("24.0.9046")]
[assembly: AssemblyDescription("GcmBohgUN0iOEgHuHn3FoaW3MiuzmDotj6cLYccoJB8GByF0pgYiyzcT0sM6mXHXZFNzUsGI0d9VJQjIXx8cwQ==")]
