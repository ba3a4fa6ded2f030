/*
 * Holds the settings for one storage request: ten text values kept in TextBuilder3 builders plus a
 * retry count, timeout, verbose flag, size and position. Values come in through the full
 * constructor or the setters and are read back through getters, which return text values via
 * AsString. Reset puts every field back to empty or zero. Clone builds a new instance and fills
 * its own builders from this one's string values, so the two never share a builder object.
 */
using System;

namespace CloudStorage2 {
internal sealed class RequestOptions2 : ICloneable {
    private int maxRetries;
    private int timeout;
    private bool verbose;
    private long size;
    private long position;
    /// <summary>
    /// Each builder is created here, before any constructor body runs, so Reset and SetTo always
    /// have an object to work on.
    /// </summary>
    private TextBuilder3 localPath = new TextBuilder3();
    private TextBuilder3 remotePath = new TextBuilder3();
    private TextBuilder3 mode = new TextBuilder3();
    private TextBuilder3 root = new TextBuilder3();
    private TextBuilder3 pathNamespace = new TextBuilder3();
    private TextBuilder3 pathRoot = new TextBuilder3();
    private TextBuilder3 cursor = new TextBuilder3();
    private TextBuilder3 sessionId = new TextBuilder3();
    private TextBuilder3 label = new TextBuilder3();
    private TextBuilder3 metadata = new TextBuilder3();

    /// <summary>
    /// The parameter order differs from the field order: position comes between localPath and
    /// remotePath, timeout after sessionId, and size last. Callers passing arguments by position
    /// must follow this list.
    /// </summary>
    public RequestOptions2(int maxRetries,
          string localPath,
          long position,
          string remotePath,
          bool verbose,
          string mode,
          string root,
          string pathNamespace,
          string pathRoot,
          string cursor,
          string sessionId,
          int timeout,
          string label,
          string metadata,
          long size) {
        this.localPath.SetTo(localPath);
        this.remotePath.SetTo(remotePath);
        this.mode.SetTo(mode);
        this.root.SetTo(root);
        this.pathNamespace.SetTo(pathNamespace);
        this.pathRoot.SetTo(pathRoot);
        this.cursor.SetTo(cursor);
        this.sessionId.SetTo(sessionId);
        this.label.SetTo(label);
        this.metadata.SetTo(metadata);
        this.timeout = timeout;
        this.maxRetries = maxRetries;
        this.verbose = verbose;
        this.size = size;
        this.position = position;
    }

    /// <summary>
    /// Leaves every text value empty and every number zero, the same state a later Reset call
    /// gives.
    /// </summary>
    public RequestOptions2() {
        Reset();
    }

    /// <summary>
    /// Clears all fields together, so an instance can be reused for a new request without values
    /// left over from the previous one.
    /// </summary>
    public void Reset() {
        localPath.Reset();
        remotePath.Reset();
        mode.Reset();
        root.Reset();
        pathNamespace.Reset();
        pathRoot.Reset();
        cursor.Reset();
        sessionId.Reset();
        label.Reset();
        metadata.Reset();
        maxRetries = 0;
        timeout = 0;
        verbose = false;
        size = 0;
        position = 0;
    }

    /// <summary>
    /// Text getters return AsString of the matching builder; an unset value comes back as whatever
    /// AsString gives for a reset builder.
    /// </summary>
    public string GetLocalPath() {
        return localPath.AsString();
    }

    public string GetRemotePath() {
        return remotePath.AsString();
    }

    public string GetMode() {
        return mode.AsString();
    }

    public string GetRoot() {
        return root.AsString();
    }

    public string GetPathNamespace() {
        return pathNamespace.AsString();
    }

    public string GetPathRoot() {
        return pathRoot.AsString();
    }

    public string GetCursor() {
        return cursor.AsString();
    }

    public string GetSessionId() {
        return sessionId.AsString();
    }

    public string GetLabel() {
        return label.AsString();
    }

    public string GetMetadata() {
        return metadata.AsString();
    }

    public int GetTimeout() {
        return timeout;
    }

    public int GetMaxRetries() {
        return maxRetries;
    }

    public bool GetVerbose() {
        return verbose;
    }

    public long GetSize() {
        return size;
    }

    public long GetPosition() {
        return position;
    }

    /// <summary>
    /// Text setters replace the builder's content with SetTo rather than appending to it.
    /// </summary>
    public void SetLocalPath(string value) {
        localPath.SetTo(value);
    }

    public void SetRemotePath(string value) {
        remotePath.SetTo(value);
    }

    public void SetMode(string value) {
        mode.SetTo(value);
    }

    public void SetRoot(string value) {
        root.SetTo(value);
    }

    public void SetPathRoot(string value) {
        pathRoot.SetTo(value);
    }

    public void SetPathNamespace(string value) {
        pathNamespace.SetTo(value);
    }

    public void SetCursor(string value) {
        cursor.SetTo(value);
    }

    public void SetSessionId(string value) {
        sessionId.SetTo(value);
    }

    public void SetLabel(string value) {
        label.SetTo(value);
    }

    public void SetMetadata(string value) {
        metadata.SetTo(value);
    }

    public void SetTimeout(int value) {
        timeout = value;
    }

    public void SetMaxRetries(int value) {
        maxRetries = value;
    }

    public void SetVerbose(bool value) {
        verbose = value;
    }

    public void SetSize(long value) {
        size = value;
    }

    public void SetPosition(long value) {
        position = value;
    }

    /// <summary>
    /// A new instance is created and each text value is copied across through AsString and SetTo,
    /// so changing either instance later does not change the other's builders. The numeric and flag
    /// fields are copied directly.
    /// </summary>
    public object Clone() {
        var seq = new RequestOptions2();
        seq.localPath.SetTo(localPath.AsString());
        seq.remotePath.SetTo(remotePath.AsString());
        seq.mode.SetTo(mode.AsString());
        seq.root.SetTo(root.AsString());
        seq.pathRoot.SetTo(pathRoot.AsString());
        seq.pathNamespace.SetTo(pathNamespace.AsString());
        seq.cursor.SetTo(cursor.AsString());
        seq.sessionId.SetTo(sessionId.AsString());
        seq.label.SetTo(label.AsString());
        seq.metadata.SetTo(metadata.AsString());
        seq.timeout = timeout;
        seq.maxRetries = maxRetries;
        seq.verbose = verbose;
        seq.size = size;
        seq.position = position;
        return seq;
    }
}
}
