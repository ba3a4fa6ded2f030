// The namespaces of the public layer's certificate and PKCS#7 structures that the chain
// validator and the PKCS#7 store name in their usings; neither file uses a type from them.
namespace nsoftware.CloudStorage.InternalSecInfoList { }
namespace nsoftware.CloudStorage.InternalOIDStruct { }
namespace nsoftware.CloudStorage.InternalCertificatePolicyStruct { }
namespace nsoftware.CloudStorage.InternalRevocationList { }
namespace nsoftware.CloudStorage.InternalRevokedCertificates { }
namespace nsoftware.CloudStorage.InternalPKCS7Signer { }
namespace nsoftware.CloudStorage.InternalPKCS7Signeddata { }
