using System;
using System.IO;
using System.ServiceModel;

namespace DataExtractionTool.DataExtractionWebservice
{
    /// <summary>
    /// A whole file sent in one call (UploadFile, UploadBackup), continuing at StreamPosition.
    /// </summary>
    [MessageContract]
    public class RemoteFileInfo : IDisposable
    {
        [MessageHeader(MustUnderstand = true)] public string UniqueKey { get; set; }
        [MessageHeader(MustUnderstand = true)] public string TaskName { get; set; }
        [MessageHeader(MustUnderstand = true)] public int BatchNumber { get; set; }
        [MessageHeader(MustUnderstand = true)] public string Subfolder { get; set; }
        [MessageHeader(MustUnderstand = true)] public string WebRequestLocation { get; set; }
        [MessageHeader(MustUnderstand = true)] public string FileName { get; set; }
        [MessageHeader(MustUnderstand = true)] public long Length { get; set; }
        [MessageHeader(MustUnderstand = true)] public long StreamPosition { get; set; }
        [MessageHeader(MustUnderstand = true)] public bool ShouldArchive { get; set; }
        [MessageBodyMember(Order = 1)] public Stream FileByteStream { get; set; }

        public void Dispose()
        {
            FileByteStream?.Dispose();
            FileByteStream = null;
        }
    }

    /// <summary>
    /// The server's answer to an upload or a mail; "Valid File" for a complete upload.
    /// </summary>
    [MessageContract]
    public class ValidationMessage
    {
        [MessageBodyMember(Order = 1)] public string message { get; set; }
    }

    /// <summary>
    /// Asks for the part of Filename after the first ReceivedBytes bytes.
    /// </summary>
    [MessageContract]
    public class DownloadRequest
    {
        [MessageHeader(MustUnderstand = true)] public string Filename { get; set; }
        [MessageHeader(MustUnderstand = true)] public long ReceivedBytes { get; set; }
    }

    /// <summary>
    /// One piece of a download; AllDataSent (with no data) once nothing is left.
    /// </summary>
    [MessageContract]
    public class Chunk : IDisposable
    {
        [MessageHeader(MustUnderstand = true)] public bool AllDataSent { get; set; }
        [MessageBodyMember(Order = 1)] public Stream Data { get; set; }

        public void Dispose()
        {
            Data?.Dispose();
            Data = null;
        }
    }

    /// <summary>
    /// One chunk of a chunked upload, appended to what the server already holds of Filename.
    /// </summary>
    [MessageContract]
    public class UploadRequest : IDisposable
    {
        [MessageHeader(MustUnderstand = true)] public string UniqueKey { get; set; }
        [MessageHeader(MustUnderstand = true)] public string Filename { get; set; }
        [MessageHeader(MustUnderstand = true)] public string Subfolder { get; set; }
        [MessageHeader(MustUnderstand = true)] public bool ShouldArchive { get; set; }
        [MessageHeader(MustUnderstand = true)] public string TaskName { get; set; }
        [MessageHeader(MustUnderstand = true)] public bool AllDataSent { get; set; }
        [MessageBodyMember(Order = 1)] public Stream Data { get; set; }

        public void Dispose()
        {
            Data?.Dispose();
            Data = null;
        }
    }

    /// <summary>
    /// Answer to an UploadRequest: bytes held so far, or IsCompleted, or an error.
    /// </summary>
    [MessageContract]
    public class UploadResponse
    {
        [MessageBodyMember(Order = 1)] public string ErrorMessage { get; set; }
        [MessageBodyMember(Order = 2)] public bool IsCompleted { get; set; }
        [MessageBodyMember(Order = 3)] public long ReceivedBytes { get; set; }
    }

    /// <summary>
    /// A mail the server sends on the client's behalf.
    /// </summary>
    [MessageContract]
    public class ServerMail
    {
        [MessageBodyMember(Order = 1)] public string UniqueKey { get; set; }
        [MessageBodyMember(Order = 2)] public string To { get; set; }
        [MessageBodyMember(Order = 3)] public string Subject { get; set; }
        [MessageBodyMember(Order = 4)] public string Body { get; set; }
    }
}
