/*
 * Defines the data shapes exchanged with the service as JSON. Credentials and groups each split
 * into an abstract base holding the core fields and a concrete class that adds custom fields,
 * attachments, tags, access flags and comment prompts. Json.NET reads and writes their public
 * fields and properties by name. The remaining classes carry server info, comment settings and
 * search results.
 */
using System;
using System.Collections.Generic;

namespace PassMan.Client.ServiceModels {
    public class SCredentialGroup : CredentialGroupServiceModel {

        public Dictionary<string, string> CustomUserFields;
        public Dictionary<string, string> CustomApplicationFields;

        public List<SAttachment> Attachments;
        public List<SCredentialGroup> Children;
        public List<SCredential> Credentials;
        public List<STag> Tags;

        public bool HasModifyEntriesAccess;
        public bool HasViewEntryContentsAccess;

        public SCommentPrompt CommentPrompts;

        /// <summary>
        /// Starts the custom field maps, Attachments, Tags and CommentPrompts empty so they are
        /// non-null on a new object. Children and Credentials are left null until assigned or
        /// deserialized.
        /// </summary>
        public SCredentialGroup() {
            this.CustomUserFields = new Dictionary<string, string>();
            this.CustomApplicationFields = new Dictionary<string, string>();
            this.Attachments = new List<SAttachment>();
            this.Tags = new List<STag>();
            this.CommentPrompts = new SCommentPrompt();
        }
    }

    public class SCredential : CredentialServiceModel {

        public Dictionary<string, string> CustomUserFields;
        public Dictionary<string, string> CustomApplicationFields;

        public List<SAttachment> Attachments;
        public List<STag> Tags;
        public bool HasModifyEntriesAccess;
        public bool HasViewEntryContentsAccess;

        public SCommentPrompt CommentPrompts;

        /// <summary>
        /// As with groups, the collections and CommentPrompts start empty, so serializing a new
        /// credential emits empty lists and maps rather than nulls.
        /// </summary>
        public SCredential() {
            this.CustomUserFields = new Dictionary<string, string>();
            this.CustomApplicationFields = new Dictionary<string, string>();
            this.Attachments = new List<SAttachment>();
            this.Tags = new List<STag>();
            this.CommentPrompts = new SCommentPrompt();
        }
    }

    public class SClientConfig {
        public string Name;
        public string ConfigXml;
    }


    public abstract class CredentialGroupServiceModel {

        public Guid Id;
        public string Name;
        public Guid ParentId;
        public string Notes;
        /// <summary>
        /// When the JSON omits them, Guid fields default to Guid.Empty and DateTimeOffset fields to
        /// DateTimeOffset.MinValue; only Expires is nullable.
        /// </summary>
        public DateTimeOffset Created;
        public DateTimeOffset Modified;
        public DateTimeOffset? Expires;
        public List<CredentialGroupServiceModel> ChildrenServiceModel;
        public List<CredentialServiceModel> CredentialsServiceModel;

        public string UsageComment = null;
    }

    public abstract class CredentialServiceModel {

        public Guid Id;
        public string Name;
        public string Username;
        public string Password;
        public string Url;
        public string Notes;
        /// <summary>
        /// UpdateCredential puts Id, not GroupId, into the request URL.
        /// </summary>
        public Guid GroupId;
        public DateTimeOffset Created;
        public DateTimeOffset Modified;
        public DateTimeOffset? Expires;

        public string UsageComment;
    }

    public class SAboutServer {
        public string ServerVersion { get; set; }
        public string NetVersion { get; set; }
        public string OsVersion { get; set; }
        public string PortSettings { get; set; }
        public string DnsInformation { get; set; }
        public string Ping { get; set; }
    }

    public class SAttachment {
        public Guid CredentialObjectId { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Json.NET writes byte arrays as Base64 strings and reads them back the same way.
        /// </summary>
        public byte[] FileData { get; set; }

    }

    public class SCommentAction {
        public string ActionName { get; set; }
    }

    /// <summary>
    /// Every flag starts false. SCredential and SCredentialGroup both create one in their
    /// constructors, so CommentPrompts is non-null unless the JSON explicitly sets it to null.
    /// </summary>
    public class SCommentPrompt {

        public bool AskForCommentOnViewPassword;
        public bool AskForCommentOnViewOffline;
        public bool AskForCommentOnModifyEntries;
        public bool AskForCommentOnMoveEntries;
        public bool AskForCommentOnMoveFolders;
        public bool AskForCommentOnModifyFolders;

        public SCommentPrompt() {
            this.AskForCommentOnViewPassword = false;
            this.AskForCommentOnViewOffline = false;
            this.AskForCommentOnModifyEntries = false;
            this.AskForCommentOnMoveEntries = false;
            this.AskForCommentOnModifyFolders = false;
            this.AskForCommentOnMoveFolders = false;
        }
    }

    /// <summary>
    /// Group hits carry FullPath, while credential hits carry Path and GroupId.
    /// </summary>
    public class SCredentialGroupSearchResult {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string FullPath { get; set; }
    }

    public class SCredentialSearchResult {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Username { get; set; }
        public string Url { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// Tags is a single string here, whereas SCredential keeps a List&lt;STag&gt;.
        /// </summary>
        public string Tags { get; set; }
        public Guid GroupId { get; set; }
        public string Path { get; set; }
    }
}
