using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace GRPCServices.Security
{
    /// <summary>
    /// The server's certificate chain in PEM, which the channel takes as its trusted roots, and the
    /// domain the chain's certificate is issued to, which the channel checks the server's name against.
    /// </summary>
    public class CertificateChainData
    {
        public string Certificate { get; set; }
        public string Domain { get; set; }
    }

    /// <summary>
    /// Fetches the certificate chain from the central server at DataStore's host and port: a TLS
    /// handshake hands it over, and the connection is closed again.
    /// </summary>
    public static class CertificateChainGateway
    {
        private const int TimeoutMilliseconds = 30000;

        public static CertificateChainData FetchCertificateChainFromServer()
        {
            var chainCertificates = new List<X509Certificate2>();
            using (var client = new TcpClient())
            {
                client.ReceiveTimeout = TimeoutMilliseconds;
                client.SendTimeout = TimeoutMilliseconds;
                client.Connect(DataStore.GrpcService.Host, (int)DataStore.GrpcService.Port);
                using (var stream = new SslStream(client.GetStream(), false, (sender, certificate, chain, errors) =>
                {
                    chainCertificates.Add(new X509Certificate2(certificate));
                    foreach (X509ChainElement element in chain.ChainElements)
                    {
                        if (element.Certificate.Thumbprint != chainCertificates[0].Thumbprint)
                            chainCertificates.Add(new X509Certificate2(element.Certificate));
                    }
                    return true;
                }))
                {
                    stream.AuthenticateAsClient(DataStore.GrpcService.Host);
                }
            }

            var pem = new StringBuilder();
            foreach (X509Certificate2 certificate in chainCertificates)
            {
                pem.AppendLine("-----BEGIN CERTIFICATE-----");
                pem.AppendLine(Convert.ToBase64String(certificate.RawData, Base64FormattingOptions.InsertLineBreaks));
                pem.AppendLine("-----END CERTIFICATE-----");
            }

            return new CertificateChainData
            {
                Certificate = pem.ToString(),
                Domain = chainCertificates[0].GetNameInfo(X509NameType.DnsName, false)
            };
        }
    }
}
