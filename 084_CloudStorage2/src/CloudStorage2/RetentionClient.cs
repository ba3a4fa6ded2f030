/*
 * Adds bucket and object retention (compliance) settings and MOVE-style rename and copy requests
 * to a generic listing state. Two mutable fields hold the bucket and object compliance values.
 * LoadComplianceAsync fills one of them from whichever root node the response carries, and
 * WriteComplianceAsync serializes one of them into an XML body, choosing by whether the path is
 * empty. The rename and copy calls end in SendFileAsync with code 8 and a Destination header.
 * Configuration requests for the overwrite flag are handled locally, and fragment and part-list
 * events go to the enclosing provider only when it implements IStorageProvider2.
 */
using System;
using System.Windows.Forms;

namespace CloudStorage2 {
  internal sealed class RetentionClient : ListingState<TextRecord2, StorageObject, BlockEntry> {
    /// <summary>
    /// The trees and records are created before ApplyDefaults runs, because it calls Reset on both
    /// records. When the encloser is not an IStorageProvider2, eventSink stays null and both
    /// forwarding overrides do nothing.
    /// </summary>
    public RetentionClient(object encloser, object peer) : base (encloser, peer, 3) {
      configTree = new ObjectList2();
      objectTree = new ObjectList2();
      bucketTree = new ObjectList2();
      bucketCompliance = new Record();
      objectCompliance = new Quartet();
      eventSink = null;
      if (encloser is IStorageProvider2) eventSink = ((IStorageProvider2) encloser);
      ApplyDefaults();
    }

    /// <summary>
    /// Turns the overwrite flag on and resets both compliance records. It runs in the constructor
    /// and again after the base InitializeAsync, so initialization always ends with these defaults.
    /// </summary>
    void ApplyDefaults()
    {
      X = true;

      bucketCompliance.Reset();
      objectCompliance.Reset();
    }


    protected internal override TextRecord2 CreateRequestOptions()
    {
      return new TextRecord2();
    }


    protected internal override StorageObject CreateResponseOptions()
    {
      return new StorageObject();
    }


    protected internal override BlockEntry CreateErrorOptions()
    {
      return new BlockEntry();
    }


    protected internal override ObjectList2 GetConfigTree()
    {
      return configTree;
    }


    protected internal override ObjectList2 GetObjectTree()
    {
      return objectTree;
    }


    protected internal override ObjectList2 GetBucketTree()
    {
      return bucketTree;
    }


    public Record GetBucketCompliance()
    {
      return bucketCompliance;
    }


    public void SetBucketCompliance(Record value)
    {
      bucketCompliance = value;
    }


    public Quartet GetObjectCompliance()
    {
      return objectCompliance;
    }


    public void SetObjectCompliance(Quartet value)
    {
      objectCompliance = value;
    }


    /// <summary>
    /// Hides a base member with the same name and returns the same bucket record object as
    /// GetBucketCompliance.
    /// </summary>
    public new Record y()
    {
      return bucketCompliance;
    }


    /// <summary>
    /// When the value is null or not a Record, a new default Record is stored instead, so this path
    /// never leaves the field null.
    /// </summary>
    public void AssignBucketCompliance(object value)
    {
      SetBucketCompliance(value as Record ?? new Record());
    }


    /// <summary>
    /// Hides a base member and returns the same object record as GetObjectCompliance.
    /// </summary>
    public new Quartet H()
    {
      return objectCompliance;
    }


    /// <summary>
    /// A null or non-Quartet value is replaced by a new default Quartet.
    /// </summary>
    public void AssignObjectCompliance(object value)
    {
      SetObjectCompliance(value as Quartet ?? new Quartet());
    }


    public System.Threading.Tasks.Task WriteCompliance(string objectName)
    {
      return WriteComplianceAsync(objectName);
    }


    public System.Threading.Tasks.Task GetComplianceSettings(string objectName)
    {
      return LoadComplianceAsync(objectName);
    }


    public override async System.Threading.Tasks.Task InitializeAsync()
    {
      await base.InitializeAsync();
      ApplyDefaults();
    }


    /// <summary>
    /// OverwriteOnRename is answered here: a query returns "True" or "False", and a set stores the
    /// parsed bool and returns an empty string. Six other names fail with code 202 before they can
    /// reach the base. Every other name is passed to the base.
    /// </summary>
    protected internal override async System.Threading.Tasks.Task<string> ResolveRenameTargetAsync(ApiRequest request)
    {
      string value;
      if (request.NameEquals("OverwriteOnRename")) {
        if (request.AsksForValue())
          value = X ? "True" : "False";
        else {
          X = request.ValueAsBool();
          value = "";
        }
      }
      else if
        (request.NameEquals("EnableTransferAcceleration") ||
        request.NameEquals("UseTransferAcceleration") ||
        request.NameEquals("StorageClass") ||
        request.NameEquals("ProductToken") ||
        request.NameEquals("UserToken") ||
        request.NameEquals("UseServerSideEncryption"))
          throw new CodecException(202, "Unknown config property name \"" + request.GetName() + "\".");
        else
          value = await base.ResolveRenameTargetAsync(request);
      return value;
    }


    /// <summary>
    /// Sends the base's objectData with code 5 to the object address inside the current bucket,
    /// adding an "append" header.
    /// </summary>
    public async System.Threading.Tasks.Task SendPayloadAsync(string path)
    {
      RequireBucket();

      TextBuilder3 url = new TextBuilder3();
      BuildObjectAddress(bucketName.AsString(), path, url);
      AddCustomHeader("append", "");

      await SendBodyAsync(url.AsString(), 5, objectData);
    }


    /// <summary>
    /// Sends an empty code-1 request with a "compliance" header and then looks at the parsed
    /// response. The bucket root is checked first, so only one record is reset and filled per call.
    /// RetentionDays is read through GetStartByte into an integer, and every other element is read
    /// as a string.
    /// </summary>
    public async System.Threading.Tasks.Task LoadComplianceAsync(string path)
    {
      RequireBucket();

      TextBuilder3 url = new TextBuilder3();
      BuildObjectAddress(bucketName.AsString(), path, url);
      AddCustomHeader("compliance", "");

      await SendFileAsync(url.AsString(), 1, "");

      if (await CheckNodeAsync("/BucketComplianceConfiguration"))
      {
        // Resetting first means that elements missing from this response fall back to defaults
        // instead of keeping values from an earlier load.
        this.bucketCompliance.Reset();
        if (await HeadAsync("/BucketComplianceConfiguration/Status"))
          bucketCompliance.SetName(GetProgressStep());
        if (await HeadAsync("/BucketComplianceConfiguration/LockTime"))
          bucketCompliance.SetTitle(GetProgressStep());
        if (await HeadAsync("/BucketComplianceConfiguration/IsLocked"))
          bucketCompliance.SetCode(GetProgressStep());
        if (await HeadAsync("/BucketComplianceConfiguration/RetentionDays"))
          bucketCompliance.SetIndex(GetStartByte());
        if (await HeadAsync("/BucketComplianceConfiguration/ConditionalHold"))
          bucketCompliance.SetLabel(GetProgressStep());
        if (await HeadAsync("/BucketComplianceConfiguration/DeleteAfterRetention"))
          bucketCompliance.SetNote(GetProgressStep());
      }
      else if (await CheckNodeAsync("/ObjectComplianceConfiguration"))
      {
        this.objectCompliance.Reset();
        if (await HeadAsync("/ObjectComplianceConfiguration/RetentionTime"))
          objectCompliance.SetFirst(GetProgressStep());
        if (await HeadAsync("/ObjectComplianceConfiguration/ConditionalHold"))
          objectCompliance.SetSecond(GetProgressStep());
        if (await HeadAsync("/ObjectComplianceConfiguration/LegalHold"))
          objectCompliance.SetThird(GetProgressStep());
        if (await HeadAsync("/ObjectComplianceConfiguration/SHA256"))
          objectCompliance.SetFourth(GetProgressStep());
      }
    }


    /// <summary>
    /// Unlike the copy paths, this builds the URL from the given path alone, does not call RequireBucket, and
    /// never sends Overwrite or prefix headers.
    /// </summary>
    public async System.Threading.Tasks.Task SetDestinationAsync(string path, string destination)
    {
      // The given path becomes the bucket part and the object part is empty. For example,
      // RenameBucket("a", "b") addresses bucket "a" and sends Destination "b" with code 8.
      TextBuilder3 url = new TextBuilder3();
      BuildObjectAddress(path, "", url);
      AddHeader2("Destination", destination);

      await SendFileAsync(url.AsString(), 8, "");
    }


    // The names under which the async Wasabi component calls the three renames (MOVE requests).
    public System.Threading.Tasks.Task RenameBucket(string bucketName, string newName) { return SetDestinationAsync(bucketName, newName); }
    /// <summary>
    /// Folder renames add X-Wasabi-Prefix through PutWithFlagAsync, while object renames at the
    /// next line do not.
    /// </summary>
    public System.Threading.Tasks.Task RenameFolder(string folderName, string newName) { return PutWithFlagAsync(folderName, newName); }
    public System.Threading.Tasks.Task RenameObject(string objectName, string newName) { return CopyObjectAsync(objectName, newName); }

    /// <summary>
    /// Same request as CopyObjectAsync and RenameObject.
    /// </summary>
    public System.Threading.Tasks.Task N(string path, string destination)
    {
      return CopyObjectAsync(path, destination);
    }


    public async System.Threading.Tasks.Task PutWithFlagAsync(string path, string destination)
    {
      await CopyWithOptionsAsync(path, destination, true);
    }


    public async System.Threading.Tasks.Task CopyObjectAsync(string path, string destination)
    {
      await CopyWithOptionsAsync(path, destination, false);
    }


    /// <summary>
    /// An empty path writes the bucket configuration and any other path writes the object
    /// configuration. Both are sent with code 5 to the same address form that LoadComplianceAsync
    /// uses.
    /// </summary>
    public async System.Threading.Tasks.Task WriteComplianceAsync(string path)
    {
      RequireBucket();

      TextBuilder3 url = new TextBuilder3();
      XmlElementWriter2 writer = new XmlElementWriter2();
      BuildObjectAddress(bucketName.AsString(), path, url);
      AddCustomHeader("compliance", "");

      // Element names are written without escaping.
      writer.SetEscapeNames(false);

      if (GetCharCount(path) == 0)
      {
        writer.WriteStartTag("BucketComplianceConfiguration");
        writer.WriteStringElement("Status", bucketCompliance.GetName());
        // The check runs on all the XML written so far, which at this point holds only the start
        // tag and Status. So a Status such as "Disabled" leaves out every other bucket element.
        if (!writer.ContainsIgnoreCase("disabled"))
        {
          writer.WriteStringElement("LockTime", bucketCompliance.GetTitle());
          // An index of -1 leaves RetentionDays out, while 0 is written as 0.
          if (bucketCompliance.GetIndex() > -1)
            writer.WriteIntElementSimple("RetentionDays", bucketCompliance.GetIndex());
          writer.WriteStringElement("ConditionalHold", bucketCompliance.GetLabel());
          writer.WriteStringElement("DeleteAfterRetention", bucketCompliance.GetNote());
        }
        writer.WriteCloseTag("BucketComplianceConfiguration");
      }
      else
      {
        // SHA256 is read by LoadComplianceAsync but is never written here.
        writer.WriteStartTag("ObjectComplianceConfiguration");
        writer.WriteStringElement("RetentionTime", objectCompliance.GetFirst());
        writer.WriteStringElement("ConditionalHold", objectCompliance.GetSecond());
        writer.WriteStringElement("LegalHold", objectCompliance.GetThird());
        writer.WriteCloseTag("ObjectComplianceConfiguration");
      }
      await SendFileAsync(url.AsString(), 5, writer.AsString());
    }


    /// <summary>
    /// Overwrite is sent only while the flag is true, which ApplyDefaults sets and the
    /// OverwriteOnRename config can clear. The prefix header is added only for the folder path.
    /// </summary>
    async System.Threading.Tasks.Task CopyWithOptionsAsync(string path,
    string destination,
    bool usePrefix)
    {
      RequireBucket();

      TextBuilder3 url = new TextBuilder3();
      BuildObjectAddress(bucketName.AsString(), path, url);
      AddHeader2("Destination", destination);
      if (X)
        AddHeader2("Overwrite", "true");
      if (usePrefix)
        AddHeader2("X-Wasabi-Prefix", "true");

      await SendFileAsync(url.AsString(), 8, "");
    }

    /// <summary>
    /// When no provider was captured, the event is dropped without any error.
    /// </summary>
    public override void FireFragmentComplete(int start, int end, bool[] bytes)
    {
      if (eventSink != null)
      {
        eventSink.FireFragmentComplete(start, end, bytes);
      }
    }
    /// <summary>
    /// Passes every part field unchanged to the provider's FirePartList.
    /// </summary>
    public override void ForwardPartList(int partNumber,
    string uploadId,
    string name,
    long size,
    string hash,
    string lastModified,
    string etag)
    {
      if (eventSink != null)
      {
        eventSink.FirePartList(partNumber, uploadId, name, size, hash, lastModified, etag);
      }
    }

    /// <summary>
    /// The three trees are readonly and created once in the constructor. Their getters return these
    /// same instances, so every caller shares one tree of each kind.
    /// </summary>
    internal readonly ObjectList2 configTree;


    internal readonly ObjectList2 objectTree;


    internal readonly ObjectList2 bucketTree;

    /// <summary>
    /// Not readonly: the setters and Assign methods replace this object outright, so references
    /// obtained earlier stop tracking the field.
    /// </summary>
    Record bucketCompliance;

    Quartet objectCompliance;

    IStorageProvider2 eventSink;

    // OverwriteOnRename.
    new bool X;
  }

}
