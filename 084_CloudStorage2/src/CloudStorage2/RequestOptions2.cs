using System;

namespace CloudStorage2 {
/// <summary>
/// Holds one transfer's settings. Text fields are kept in builders and read back as strings, so
/// callers never share the builders.
/// </summary>
internal sealed class RequestOptions2 : ICloneable {
    private int maxRetries;
    private int timeout;
    private bool verbose;
    private long size;
    private long position;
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
    /// The parameter order differs from the field order, so callers must pass arguments by position
    /// with care. Note that timeout comes after sessionId.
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
        this.localPath.y(localPath);
        this.remotePath.y(remotePath);
        this.mode.y(mode);
        this.root.y(root);
        this.pathNamespace.y(pathNamespace);
        this.pathRoot.y(pathRoot);
        this.cursor.y(cursor);
        this.sessionId.y(sessionId);
        this.label.y(label);
        this.metadata.y(metadata);
        this.timeout = timeout;
        this.maxRetries = maxRetries;
        this.verbose = verbose;
        this.size = size;
        this.position = position;
    }

    /// <summary>
    /// Starts from the same empty state that Reset gives: empty text, zero numbers and verbose off.
    /// </summary>
    public RequestOptions2() {
        Reset();
    }

    /// <summary>
    /// Reset clears every field. Any field added to the class must also be cleared here, copied in
    /// Clone and set in the constructor.
    /// </summary>
    public void Reset() {
        localPath.K();
        remotePath.K();
        mode.K();
        root.K();
        pathNamespace.K();
        pathRoot.K();
        cursor.K();
        sessionId.K();
        label.K();
        metadata.K();
        maxRetries = 0;
        timeout = 0;
        verbose = false;
        size = 0;
        position = 0;
    }

    public string GetLocalPath() {
        return localPath.t();
    }

    public string GetRemotePath() {
        return remotePath.t();
    }

    public string GetMode() {
        return mode.t();
    }

    public string GetRoot() {
        return root.t();
    }

    public string GetPathNamespace() {
        return pathNamespace.t();
    }

    public string GetPathRoot() {
        return pathRoot.t();
    }

    public string GetCursor() {
        return cursor.t();
    }

    public string GetSessionId() {
        return sessionId.t();
    }

    public string GetLabel() {
        return label.t();
    }

    public string GetMetadata() {
        return metadata.t();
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

    public void SetLocalPath(string value) {
        localPath.y(value);
    }

    public void SetRemotePath(string value) {
        remotePath.y(value);
    }

    public void SetMode(string value) {
        mode.y(value);
    }

    public void SetRoot(string value) {
        root.y(value);
    }

    public void SetPathRoot(string value) {
        pathRoot.y(value);
    }

    public void SetPathNamespace(string value) {
        pathNamespace.y(value);
    }

    public void SetCursor(string value) {
        cursor.y(value);
    }

    public void SetSessionId(string value) {
        sessionId.y(value);
    }

    public void SetLabel(string value) {
        label.y(value);
    }

    public void SetMetadata(string value) {
        metadata.y(value);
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
    /// Clone copies each text value into new builders of a new instance. Changing the copy
    /// afterwards does not touch the source.
    /// </summary>
    public object Clone() {
        var seq = new RequestOptions2();
        seq.localPath.y(localPath.t());
        seq.remotePath.y(remotePath.t());
        seq.mode.y(mode.t());
        seq.root.y(root.t());
        seq.pathRoot.y(pathRoot.t());
        seq.pathNamespace.y(pathNamespace.t());
        seq.cursor.y(cursor.t());
        seq.sessionId.y(sessionId.t());
        seq.label.y(label.t());
        seq.metadata.y(metadata.t());
        seq.timeout = timeout;
        seq.maxRetries = maxRetries;
        seq.verbose = verbose;
        seq.size = size;
        seq.position = position;
        return seq;
    }
}
}
