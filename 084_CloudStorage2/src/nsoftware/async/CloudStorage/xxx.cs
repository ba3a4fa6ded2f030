namespace nsoftware.@async.CloudStorage {
  /// <summary>
  /// The components' message table, looked up by number. The table's texts are not in the code, so a
  /// lookup hands back the number it was given.
  /// </summary>
  internal static class xxx {
    public static string Translate(int id) {
      return id.ToString();
    }
  }
}
