/*
 * Carries one user's record to a handler: id, first and last name, company, email and creation
 * date, all read-only strings that stay null until the assembly fills the internal fields.
 * CreationDate is kept as text, not parsed.
 */
using System;

namespace nsoftware.CloudStorage {
public class ShareFileUserListEventArgs : System.EventArgs {
public string Id {
get {
return _Id;
}
}
public string FirstName {
get {
return _FirstName;
}
}
public string LastName {
get {
return _LastName;
}
}
public string Company {
get {
return _Company;
}
}
public string Email {
get {
return _Email;
}
}
public string CreationDate {
get {
return _CreationDate;
}
}
internal string Charset = null; // default charset to use for conversion.

internal string _Id = null;
internal string _FirstName = null;
internal string _LastName = null;
internal string _Company = null;
internal string _Email = null;
internal string _CreationDate = null;

public ShareFileUserListEventArgs() {}  
}
}
