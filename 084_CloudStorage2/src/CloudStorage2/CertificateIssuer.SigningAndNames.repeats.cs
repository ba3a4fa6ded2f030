// Left out of the build (see the csproj): a member that CertificateIssuer declares twice; the copy
// with its initializer in CertificateIssuer.PemAndChainOrder.cs is built.
namespace CloudStorage2
{
  internal sealed partial class CertificateIssuer
  {
    public static int Counter;
  }
}
