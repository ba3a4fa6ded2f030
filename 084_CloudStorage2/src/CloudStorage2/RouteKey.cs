/*
 * Holds one route's key, group, base path and alias, and tests whether a string names the route by
 * its alias, its key or its joined full path.
 */
namespace CloudStorage2 {
  using System;

  internal sealed class RouteKey {

    public String Key;

    public String Group;

    public String BasePath;

    public String Alias;

    public RouteKey() {
      this.Key = "";
      this.Group = "";
      BasePath = "";
      Alias = "";
    }

    public RouteKey(String key) {
      this.Key = key;
      this.Group = "";
      BasePath = "";
      Alias = key;
    }

    public RouteKey(String group, String key, String basePath, String alias) {
      this.Key = key;
      this.Group = group;
      BasePath = basePath;
      Alias = alias;
    }

    /// <summary>
    /// Adds a slash only when BasePath is non-empty and lacks a trailing one: "files" with "a"
    /// gives "files/a", "files/" gives "files/a", and an empty base gives "a".
    /// </summary>
    public  String GetFullPath() {
      String path = this.Key;
      if (BasePath.Length > 0 && !BasePath.EndsWith("/", System.StringComparison.Ordinal)) {
        path = "/" + path;
      }
      path = BasePath + path;
      return path;
    }

    public Boolean Matches(String value) {
      return !(!StringUtil.EqualsNoCase(Alias, value) && !StringUtil.EqualsNoCase(this.Key, value))
             || StringUtil.EqualsNoCase(value, GetFullPath());
    }
  }
}
