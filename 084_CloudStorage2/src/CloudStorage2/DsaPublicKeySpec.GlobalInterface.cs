/// <summary>
/// The numbers of a key as a key factory takes them (public or private, any algorithm); the key
/// spec classes of CloudStorage2 are of this type.
/// </summary>
internal interface DsaPublicKeySpec
{
}
