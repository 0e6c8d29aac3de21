/*
 * Builds configured clients for the SOAP transfer service and uses them to run extraction uploads,
 * chunked uploads and downloads, registration, task logs and polling calls. GetNewWS is the one
 * place a client is built, and each method that talks to the service gets a fresh client from it.
 * Proxy, credential and timeout settings are therefore read from stored settings and the given
 * Endpoint at call time. The extraction entry points keep a fixed order: register the task with
 * the main view, Prepare or PrepareFailedUpload, then Execute, compress and upload on a worker
 * task, then Finish and remove the task from the view. Resumed transfers rely on byte offsets
 * reported by the server, or on the size of a partial local file for downloads.
 */
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Model;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading.Tasks;
using System.Security.Principal;
using DataExtractionTool.Helpers.Guards;
using System.Net;
using DataExtractionTool.Model.Tasks;
using DataExtractionTool.Helpers.Exceptions;
using System.IO;
using DataExtractionTool.Helpers.Compression;
using DataExtractionTool.View;

namespace DataExtractionTool.Controller
{
    public class WebserviceController
    {
        public WebserviceController()
        {
        }

        /// <summary>
        /// Helpermethod for getting a new WS object
        /// </summary>
        /// <returns></returns>
        public TransferServiceClient GetNewWS(Endpoint endpoint)
        {
            // This callback is process-wide. It replaces the ServicePointManager validation for
            // every HTTPS connection in the AppDomain, and it is assigned again on each call. It
            // accepts a server certificate only when the chain and name checks reported no SSL
            // policy errors.
            System.Net.ServicePointManager.ServerCertificateValidationCallback =
                (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;

            var ws = new TransferServiceClient();

            // The proxy settings below are BasicHttpBinding properties, so a client configured
            // with any other binding type is rejected before anything else is set.
            var basicHttpBinding = ws.Endpoint.Binding as BasicHttpBinding;
            if (basicHttpBinding == null)
            {
                throw new DataExtractionTool.Helpers.Exceptions.EndpointException("Binding of this endpoint is not BasicHttpBinding");
            }

            var applicationSettings = LocalStorageController.GetInstance().GetApplicationSettings();
            if(applicationSettings.UseProxy)
            {
                basicHttpBinding.ProxyAddress = new Uri(applicationSettings.ProxyAddress);
                basicHttpBinding.UseDefaultWebProxy = false;
                if(applicationSettings.ProxyAuth)
                {
                    // With proxy authentication, the credentialed proxy is installed as the
                    // process-wide default web proxy. The binding is then switched back to the
                    // default proxy so that this WebProxy, with its credentials, is the one the
                    // client goes through, instead of the bare ProxyAddress set just above.
                    WebRequest.DefaultWebProxy = new WebProxy(applicationSettings.ProxyAddress,
                                                            BypassOnLocal: false,
                                                            BypassList: null,
                                                            Credentials: new NetworkCredential(applicationSettings.ProxyUsername,
                                                                                                applicationSettings.ProxyPassword));
                    basicHttpBinding.ProxyAddress = null;
                    basicHttpBinding.UseDefaultWebProxy = true;
                    basicHttpBinding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                }
            }

            // Building a client needs an endpoint with a non-blank address. Otherwise an
            // EndpointException is thrown, so the endpoint dereference further down only runs when
            // endpoint is non-null.
            if (endpoint != null && !string.IsNullOrWhiteSpace(endpoint.EndpointAddress))
            {
                var endpointAddress = new EndpointAddress(endpoint.EndpointAddress);
                ws.Endpoint.Address = endpointAddress;

                ws.ClientCredentials.Windows.AllowedImpersonationLevel = TokenImpersonationLevel.Impersonation;
                ws.ClientCredentials.Windows.AllowNtlm = true;

                // A user without a DOMAIN\ prefix is sent with an empty domain.
                var user = endpoint.Username.Split('\\');
                // For example, a Username of "DOM\svc" splits into domain "DOM" and user name
                // "svc". Only the first two parts of the split are used.
                ws.ClientCredentials.Windows.ClientCredential.Domain = user.Length > 1 ? user[0] : string.Empty;
                ws.ClientCredentials.Windows.ClientCredential.UserName = user.Length > 1 ? user[1] : user[0];
                ws.ClientCredentials.Windows.ClientCredential.Password = endpoint.Password;

                // For endpoints not marked SSL, WCF validation of the service certificate is
                // switched off. SSL endpoints keep the default validation mode.
                if (!endpoint.SSL)
                {
                    ws.ClientCredentials.ServiceCertificate.Authentication.CertificateValidationMode = X509CertificateValidationMode.None;
                }
            }
            else
            {
                throw new Helpers.Exceptions.EndpointException("Endpoint or Endpoint Address is null, WebService could not be determined!");
            }

            // A zero Timeout means "not set", and the shared default from
            // Constants.TaskConstants.Timeout is used. Any other value, for example 00:05:00, is
            // used as is.
            var timeout = endpoint.Timeout == TimeSpan.Zero ? Constants.TaskConstants.Timeout : endpoint.Timeout;

            // The same timeout is applied to opening, sending, receiving and closing, so one slow
            // phase cannot outlast the configured value.
            ws.Endpoint.Binding.OpenTimeout = timeout;
            ws.Endpoint.Binding.ReceiveTimeout = timeout;
            ws.Endpoint.Binding.SendTimeout = timeout;
            ws.Endpoint.Binding.CloseTimeout = timeout;

            return ws;
        }

        /// <summary>
        /// Receives every progress and error message produced through addMessage. Nothing is raised
        /// to callers in any other way.
        /// </summary>
        public event EventHandler<LogEventArgs> addLog;

        /// <summary>
        /// Start a new asynchronous Task for uploading a zipped SQLite-Database to the Webservice
        /// </summary>
        /// <param name="listener">Object which listens to this job status</param>
        /// <param name="task">Info about this ExtractionTask</param>
        /// <returns></returns>
        public TaskList startWebserviceCall(IWebserviceListener listener, DataExtractionTool.Model.Tasks.ExtractionTask task)
        {
            // A disabled task gets an empty TaskList and no view registration, so callers waiting
            // on its tasks return at once.
            TaskList taskList = new TaskList();
            if (!task.Enabled)
            {
                return taskList;
            }

            MainView view = null;
            // The task is registered with the view and prepared on the calling thread, before the
            // worker starts. The continuation removes it from the view again.
            view = MainView.getInstance();
            view.AddTaskToListener(task);

            task.Prepare(this);

            // The worker's string result is the server's response message, or null when nothing
            // was uploaded or the upload failed.
            var mainTask = Task.Factory.StartNew<string>(() =>
            {
                // Execute returns the path of a temporary SQLite file. A blank path skips
                // compression and upload, and the worker returns null, which the listener later
                // receives as "Error".
                var tempSQLitePath = task.Execute();
                if (!string.IsNullOrWhiteSpace(tempSQLitePath))
                {
                    addMessage("Starting to Compress in " + typeof(WebserviceController).Name, null);
                    // The archive name is the task name followed by the batch number and ".zip".
                    // For example, "Sales" with batch 3 gives "Sales3.zip".
                    var localCompression = Compression.GetInstance().CompressFile(tempSQLitePath, task.Name + task.BatchNumber + ".zip",
                                                                                         null, true);

                    var fileInfo = new FileInfo(localCompression);
                    addMessage("Done Compressing in " + typeof(WebserviceController).Name, null);

                    if (!string.IsNullOrWhiteSpace(localCompression))
                    {
                        // The flag records that a local upload file exists. It is read outside
                        // this method.
                        task.DidCreateFileForUpload = true;
                    }

                    // upload
                    var remoteFileInfo = new RemoteFileInfo()
                    {
                        UniqueKey = task.Endpoint.UniqueKey,
                        TaskName = task.Name,
                        BatchNumber = task.BatchNumber,
                        Subfolder = task.Subfolder,
                        WebRequestLocation = task.WebRequestLocation
                    };

                    // UploadFile returns null instead of throwing, so a failed upload is logged as
                    // "NULL RETURNED!" and ends as a null result.
                    var message = UploadFile(remoteFileInfo, fileInfo, task);
                    var messageToSave = message == null ? "NULL RETURNED!" : message.message;
                    addMessage("Web service response: " + messageToSave,null);

                    if (message != null)
                    {
                        return message.message;
                    }
                    return null;
                }
                return null;
            });

            // Runs whether the worker succeeded or faulted. Finish and the view cleanup therefore
            // always happen. A faulted worker reaches the listener as "Error".
            taskList.SubTasks.Add(mainTask.ContinueWith((message) =>
                {
                    task.Finish(this);
                    if (view != null)
                    {
                        view.RemoveTaskToListener(task);
                    }
                    // The order of the checks matters. Result is only read when Exception is null,
                    // because reading Result of a faulted task rethrows its error inside this
                    // continuation.
                    if(message != null && message.Exception == null && message.Result != null)
                    {
                        listener?.updateStatus(message.Result.ToString(), true);
                        return;
                    }
                    listener?.updateStatus("Error", false);
                    return;
                }, TaskScheduler.FromCurrentSynchronizationContext()));

            // MainTasks holds the worker and SubTasks the continuation. Waiting on SubTasks also
            // covers Finish and the listener update.
            taskList.MainTasks.Add(mainTask);

            return taskList;
        }

        public TaskList continueWebserviceCall(IWebserviceListener listener, DataExtractionTool.Model.Tasks.ExtractionTask task)
        {
            TaskList taskList = new TaskList();
            if (!task.Enabled)
            {
                return taskList;
            }

            MainView view = null;
            view = MainView.getInstance();
            view.AddTaskToListener(task);

            // PrepareFailedUpload is used instead of Prepare because this resumes an upload of an
            // archive that was already built.
            task.PrepareFailedUpload(this);

            var mainTask = Task.Factory.StartNew<string>(() =>
            {
                // The path returned by Execute is ignored. The archive is expected at
                // PathSQLiteFiles plus the task name and batch number with ".zip". For example,
                // "C:\data", "Sales" and 3 give "C:\data\Sales3.zip".
                task.Execute();

                var fileInfo = new FileInfo(string.Format(LocalStorageController.GetInstance().GetApplicationSettings().PathSQLiteFiles + "\\{0}.zip", task.Name + task.BatchNumber));

                var remoteFileInfo = new RemoteFileInfo()
                {
                    UniqueKey = task.Endpoint.UniqueKey,
                    TaskName = task.Name,
                    BatchNumber = task.BatchNumber
                };
                // The server reports how many bytes of this task and batch it already holds.
                // UploadFile seeks the file stream to that offset, so only the remainder is sent.
                remoteFileInfo.StreamPosition = GetPositionForStream(task.Name, task.BatchNumber);
                var message = UploadFile(remoteFileInfo, fileInfo, task);
                if (message != null)
                {
                    return message.message;
                }
                return null;
            });

            // This continuation matches the one in startWebserviceCall, including the need for a
            // UI synchronization context on the calling thread.
            taskList.SubTasks.Add(mainTask.ContinueWith((message) =>
                {
                    task.Finish(this);
                    if (view != null)
                    {
                        view.RemoveTaskToListener(task);
                    }
                    if (message != null && message.Exception == null && message.Result != null)
                    {
                        listener?.updateStatus(message.Result.ToString(), true);
                        return;
                    }
                    listener?.updateStatus("Error", false);
                    return;
                }, TaskScheduler.FromCurrentSynchronizationContext()));

            taskList.MainTasks.Add(mainTask);

            return taskList;
           
        }

        /// <summary>
        /// This variant has no listener, no view registration and no synchronization context, so it
        /// can be started from a background scheduler thread.
        /// </summary>
        public TaskList startWebserviceCallScheduler(DataExtractionTool.Model.Tasks.ExtractionTask task)
        {
            TaskList taskList = new TaskList();
            if (!task.Enabled)
            {
                return taskList;
            }

            task.Prepare(this);

            var mainTask = Task.Factory.StartNew(() =>
            {
                var tempSQLitePath = task.Execute();
                if (!string.IsNullOrWhiteSpace(tempSQLitePath))
                {
                    addMessage("Starting to Compress in " + typeof(WebserviceController).Name, null);
                    var localCompression =  Compression.GetInstance().CompressFile(tempSQLitePath, task.Name + task.BatchNumber,
                                                                                         null, true);

                    var fileInfo = new FileInfo(localCompression);
                    addMessage("Done Compressing in " + typeof(WebserviceController).Name, null);

                    if (!string.IsNullOrWhiteSpace(localCompression))
                    {
                        task.DidCreateFileForUpload = true;
                    }

                    // upload
                    var remoteFileInfo = new RemoteFileInfo()
                    {
                        UniqueKey = task.Endpoint.UniqueKey,
                        TaskName = task.Name,
                        BatchNumber = task.BatchNumber
                    };

                    // The server response is discarded. Success or failure of the upload is only
                    // visible through the addLog messages.
                    UploadFile(remoteFileInfo, fileInfo, task);
                }
                // Finish runs on the worker thread. It only runs if nothing before it threw. An
                // exception instead leaves the worker faulted in MainTasks.
                task.Finish(this);
                
            });
            taskList.MainTasks.Add(mainTask);
            return taskList;
        }

        /// <summary>
        /// Scheduler variant of continueWebserviceCall. It registers the task with the view and
        /// removes it after Finish, which runs on the worker thread.
        /// </summary>
        public TaskList continueWebserviceCallScheduler(DataExtractionTool.Model.Tasks.ExtractionTask task)
        {
            TaskList taskList = new TaskList();
            if (!task.Enabled)
            {
                return taskList;
            }

            MainView view = MainView.getInstance();
            view.AddTaskToListener(task);

            task.PrepareFailedUpload(this);

            var mainTask = Task.Factory.StartNew(() =>
            {
                task.Execute();
                var fileInfo = new FileInfo(string.Format(LocalStorageController.GetInstance().GetApplicationSettings().PathSQLiteFiles + "\\{0}.zip", 
                    task.Name + task.BatchNumber));

                var remoteFileInfo = new RemoteFileInfo()
                {
                    UniqueKey = task.Endpoint.UniqueKey,
                    TaskName = task.Name,
                    BatchNumber = task.BatchNumber
                };
                // The offset is looked up by task name through GetPositionForStream, so the stored
                // task with this name must have an endpoint.
                remoteFileInfo.StreamPosition = GetPositionForStream(task.Name, task.BatchNumber);
                UploadFile(remoteFileInfo, fileInfo, task);
                task.Finish(this);
                // View removal runs on the worker thread right after Finish, and is skipped like
                // Finish if an earlier step threw.
                view.RemoveTaskToListener(task);
            });
            taskList.MainTasks.Add(mainTask);
            return taskList;
        }

        /// <summary>
        /// Uploads a File via SOAP, return tells if it was a sucess or not
        /// </summary>
        /// <param name="uploadRequestInfo"></param>
        /// <param name="fileInfo"></param>
        /// <param name="task"></param>
        /// <returns></returns>
        public ValidationMessage UploadFile(RemoteFileInfo uploadRequestInfo, FileInfo fileInfo, DataExtractionTool.Model.Tasks.BaseTask task)
        {
            try
            {
                // The client is created inside the try, so a missing or non-BasicHttp endpoint is
                // also logged and reported as null rather than thrown.
                var ws = GetNewWS(task.Endpoint);

                // The file is opened read-only and stays open until the service call returns,
                // because the request carries the open stream itself.
                using (System.IO.FileStream fs = new System.IO.FileStream(fileInfo.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    uploadRequestInfo.FileName = fileInfo.Name;
                    uploadRequestInfo.Length = fileInfo.Length;
                    uploadRequestInfo.FileByteStream = fs;
                    // Fresh uploads leave StreamPosition unset, while resumed uploads set it from
                    // the server's reported offset. The stream is moved there before sending.
                    uploadRequestInfo.FileByteStream.Position = uploadRequestInfo.StreamPosition;

                    return ws.UploadFile(uploadRequestInfo);
                }
            }
            catch (Exception e)
            {
                // Any failure, including a missing file or a transport error, becomes a logged
                // message and a null result. Callers treat null as failure.
                addMessage("Error in calling server in " + typeof(WebserviceController).Name, e);
                return null;
            }
        }

        public long DownloadFile(string saveLocation, Endpoint endpoint, DownloadRequest downloadRequest)
        {
            var ws = GetNewWS(endpoint);

            // CreateDirectory does nothing when the folder already exists, so repeated downloads
            // into the same folder are fine.
            Directory.CreateDirectory(saveLocation);

            var path = Path.Combine(saveLocation, downloadRequest.Filename);

            if (downloadRequest.ReceivedBytes == 0) // this will happen only for the first chunk
            {
                // A non-empty file left from an earlier attempt makes the server resume after its
                // last byte. For example, a 4096-byte partial file sets ReceivedBytes to 4096. An
                // empty file is deleted and the download starts over.
                if (File.Exists(path))
                {
                    //check how many bytes already downloaded - if data found, return correct length byte to start at. Otherwise, delete the corrupt file and start download from beginning
                    FileInfo fi = new FileInfo(path);
                    var existingLength = fi.Length;
                    if (existingLength > 0)
                    {
                        downloadRequest.ReceivedBytes = existingLength;
                    }
                    else
                    {
                        File.Delete(path);
                    }
                }
            }

            Chunk currentData = null;
            bool downloadOver = false;

            // The loop ends only through the break on AllDataSent or through an exception. There
            // is no other exit.
            do
            {
                try
                {
                    currentData = ws.DownloadChunk(downloadRequest);

                    // A chunk flagged AllDataSent ends the loop before any of its Data is written.
                    if (currentData.AllDataSent)
                    {
                        break; // stop downloading because all data was sent
                    }
                }
                catch (Exception e)
                {
                    // The DownloadException carries the bytes received so far, so a caller can
                    // start a later DownloadFile from that point.
                    throw new DownloadException("Downloading failed! Exception message: " + e.Message, downloadRequest.ReceivedBytes, e);
                }

                System.IO.Stream sourceStream = currentData.Data;
                FileStream targetStream = null;
                long length = 0;

                // Append mode writes each chunk after the bytes already on disk. FileShare.None
                // keeps other writers out while the chunk is written.
                using (targetStream = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.None))
                {

                    try
                    {
                        sourceStream.CopyTo(targetStream); // convert from byte[] back to a complete file, then write to disk
                        // Length is the size of the whole file after the append, not the chunk
                        // size. For example, 4096 bytes on disk plus a 1024-byte chunk gives 5120,
                        // which becomes the next request offset.
                        length = targetStream.Length;
                        targetStream.Close();
                        sourceStream.Close();
                    }
                    catch (Exception e)
                    {
                        targetStream.Flush();
                        targetStream.Close();
                        sourceStream.Close();
                        throw new DownloadException("Downloading failed! Exception message: " + e.Message, length, e);
                    }
                }

                downloadRequest.ReceivedBytes = length;


            } while (!downloadOver);

            // The result is the total number of bytes of the file on disk, as tracked in
            // ReceivedBytes.
            return downloadRequest.ReceivedBytes;
        }
        
        private void addMessage(string message, Exception e = null)
        {
            // The null-conditional invoke lets messages be dropped when nothing subscribes to
            // addLog. The exception is optional.
            addLog?.Invoke(this, new LogEventArgs(message, e));
        }

        public void RegisterDataExtractionTool(IWebserviceListener listener, string Name,
                                                 string PW, Endpoint endpoint)
        {
            // valid is captured by both lambdas. The worker writes it, and the continuation reads
            // it only after the worker has finished.
            bool valid = false;

            // The continuation is scheduled with FromCurrentSynchronizationContext, so
            // registration must be started from a thread that has a synchronization context, such
            // as the UI thread.
            Task.Factory.StartNew<string>(() =>
            {
                //Try connecting and registering client here
                GuidWrapper guid = null;
                ApplicationSettings settings = LocalStorageController.GetInstance().GetApplicationSettings();
                string response = string.Empty;

                try
                {
                    // This object describes the installation being registered. It holds the given
                    // name, the IP address from application settings, the encoded password and the
                    // version of the executing assembly.
                    var client = new DataExtractionTool.DataExtractionWebservice.DataExtractionToolClient();
                    client.Name = Name;
                    client.IpAddress = settings.IPAdress;
                    client.Password = PW.ToBase64();
                    client.Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    guid = GetNewWS(endpoint).RegisterDataExtrationTool(client);
                }
                catch (Exception e)
                {
                    // The inner exception is appended in its string form, so its type and message
                    // also reach the listener.
                    response = e.Message;
                    valid = false;
                    if (e.InnerException != null)
                    {
                        response = response + e.InnerException;
                    }
                }

                // An empty response means no exception occurred. Then only a returned guid marked
                // valid counts as success, and its application GUID text becomes the response.
                if (string.IsNullOrWhiteSpace(response))
                {
                    if (guid != null && guid.valid)
                    {
                        response = guid.applicationGuid.ToString();
                        valid = true;
                    }
                    else
                    {
                        response = "Invalid credentials specified!";
                        valid = false;
                    }
                }
                return response;
            }).ContinueWith((message) =>
            {
                // The listener is called without a null check, and receives either the GUID or an
                // error text together with the captured valid flag.
                listener.updateStatus(message.Result.ToString(), valid);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Obsolete with error set to true, so any remaining call to this method fails at compile
        /// time.
        /// </summary>
        [Obsolete("Use Upload instead", true)]
        public ValidationMessage UploadBackup(BaseTask task, string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new InvalidLocationException("File Path can not be null!");
            }

            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("Specified File does not exists!");
            }

            FileInfo fileInfo = new FileInfo(filePath);
            var ws = GetNewWS(task.Endpoint);

            var uploadRequestInfo = new RemoteFileInfo();
            uploadRequestInfo.TaskName = task.Name;
            uploadRequestInfo.BatchNumber = task.BatchNumber;
            uploadRequestInfo.UniqueKey = task.Endpoint.UniqueKey;
            // Backups go through the archiving path, and only a BackupTask supplies a Subfolder.
            uploadRequestInfo.ShouldArchive = true;

            var backupTask = task as BackupTask;
            if (backupTask != null)
            {
                uploadRequestInfo.Subfolder = backupTask.Subfolder;
            }
            
            // The server's stored offset for this key, task and batch decides where the stream
            // starts, so an interrupted backup continues.
            uploadRequestInfo.StreamPosition = ws.getPositionOfUpload(task.Endpoint.UniqueKey, task.Name, task.BatchNumber);

            using (System.IO.FileStream fs = new System.IO.FileStream(fileInfo.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                uploadRequestInfo.FileName = fileInfo.Name;
                uploadRequestInfo.Length = fileInfo.Length;
                uploadRequestInfo.FileByteStream = fs;
                uploadRequestInfo.FileByteStream.Position = uploadRequestInfo.StreamPosition;

                var message = ws.UploadBackup(uploadRequestInfo);
                fs.Close();

                // Only the exact reply "Valid File" counts as success. Any other reply is thrown
                // as an UploadException with the server's text.
                if (message.message != "Valid File")
                {
                    throw new UploadException("Uploading failed! Web service response: " + message.message);
                }

                return message;
            }
        }

        public void Upload(Endpoint endpoint, string filePath, string subFolder, bool shouldArchive = true, string taskName = "")
        {
            // The endpoint is required, and the path and subfolder must not be empty. The task
            // name is required only when archiving.
            ParameterGuard.ThrowIfNull(endpoint, nameof(endpoint));
            ParameterGuard.ThrowIfEmpty(filePath, nameof(filePath));
            ParameterGuard.ThrowIfEmpty(subFolder, nameof(subFolder));

            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("Specified File does not exists!");
            }

            if (shouldArchive)
            {
                ParameterGuard.ThrowIfEmpty(taskName, nameof(taskName));
            }

            //prepare request
            var request = new UploadRequest()
            {
                UniqueKey = endpoint.UniqueKey,
                Filename = Path.GetFileName(filePath),
                Subfolder = subFolder,
                ShouldArchive = shouldArchive,
                TaskName = taskName,
                AllDataSent = false
            };
            var ws = GetNewWS(endpoint);
            bool uploadCompleted = false;
            // The server reports how many bytes of this file name it already holds for this key. A
            // negative reply is treated as 0, so a new upload starts at the beginning.
            long receivedBytes = ws.GetUploadedBytes(endpoint.UniqueKey, Path.GetFileName(filePath));
            receivedBytes = receivedBytes < 0 ? 0 : receivedBytes;

            using (FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                do
                {
                    //read chunk
                    int readBytes = 1024 * 1024; // reads 1MB
                    var remainingBytes = fs.Length - receivedBytes;
                    // Example with a 2,500,000-byte file: after server offsets of 0 and 1,048,576,
                    // the remainder 402,848 is at most one chunk, so it is read as the final
                    // chunk. A file the server already holds in full sends a zero-length final
                    // chunk.
                    if (remainingBytes <= readBytes) // might be last chunk
                    {
                        readBytes = (int)remainingBytes;
                        // AllDataSent is never reset once set, so every later request of this call
                        // is also marked as the final one.
                        request.AllDataSent = true;
                    }
                    byte[] chunk = new byte[readBytes];

                    // Each round seeks to the offset the server last confirmed, so a chunk the
                    // server did not take is read and sent again.
                    fs.Seek(receivedBytes, SeekOrigin.Begin);
                    fs.Read(chunk, 0, readBytes);

                    //pass chunk to webservice
                    request.Data = new MemoryStream(chunk);
                    var uploadResponse = ws.Upload(request);

                    //check errors
                    if (!string.IsNullOrWhiteSpace(uploadResponse.ErrorMessage))
                    {
                        // A server error ends the upload with an UploadException. The using block
                        // still closes the file.
                        throw new UploadException(uploadResponse.ErrorMessage);
                    }

                    //prepare next dispatch
                    uploadCompleted = uploadResponse.IsCompleted;
                    // The next offset comes from the server's ReceivedBytes, not from the local
                    // count of bytes read.
                    if (!uploadCompleted)
                    {
                        receivedBytes = uploadResponse.ReceivedBytes;
                    }

                } while (!uploadCompleted);

                fs.Close();
            }
        }

        /// <summary>
        /// This works like UploadBackup, but takes the endpoint, subfolder, task name and batch
        /// directly, and sends with ShouldArchive false.
        /// </summary>
        public ValidationMessage UploadBackuppedFile(Endpoint endpoint, string filePath, string subFolder, string taskName, int batchNumber = 0)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new InvalidLocationException("File Path can not be null!");
            }

            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("Specified File does not exists!");
            }

            FileInfo fileInfo = new FileInfo(filePath);
            var ws = GetNewWS(endpoint);

            var uploadRequestInfo = new RemoteFileInfo();
            uploadRequestInfo.TaskName = taskName;
            uploadRequestInfo.BatchNumber = batchNumber;
            uploadRequestInfo.UniqueKey = endpoint.UniqueKey;
            uploadRequestInfo.Subfolder = subFolder;
            uploadRequestInfo.FileName = Path.GetFileName(filePath);
            // The resume offset is taken from the server for this key, task name and batch, as in
            // UploadBackup.
            uploadRequestInfo.StreamPosition = ws.getPositionOfUpload(endpoint.UniqueKey, taskName, batchNumber);
            uploadRequestInfo.ShouldArchive = false;

            using (System.IO.FileStream fs = new System.IO.FileStream(fileInfo.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                uploadRequestInfo.FileName = fileInfo.Name;
                uploadRequestInfo.Length = fileInfo.Length;
                uploadRequestInfo.FileByteStream = fs;
                uploadRequestInfo.FileByteStream.Position = uploadRequestInfo.StreamPosition;

                var message = ws.UploadBackup(uploadRequestInfo);
                fs.Close();

                // As in UploadBackup, any reply other than "Valid File" is thrown as an
                // UploadException.
                if (message.message != "Valid File")
                {
                    throw new UploadException("Uploading failed! Web service response: " + message.message);
                }

                return message;
            }
        }

        public long getMyMaxID(string DataSet, string Primarykey, string extractionName)
        {
            // extractionName must match a stored task name exactly, because string.Equals compares
            // case-sensitively. That task's endpoint and key are used for the call.
            var task = ExtractionTaskController.GetInstance().GetAll<ExtractionTask>()
                                                    .FirstOrDefault(x => x.Name.Equals(extractionName));

            var ws = GetNewWS(task.Endpoint);
            return ws.GetMyMax(task.Endpoint.UniqueKey, DataSet, Primarykey, extractionName);
        }

        public DateTime getMyLastRunDateTime(string extractionName, string DataSet)
        {
            // The task is looked up in the same way as in getMyMaxID. The first task with this
            // exact name supplies the endpoint.
            var task = ExtractionTaskController.GetInstance().GetAll<ExtractionTask>()
                                                    .FirstOrDefault(x => x.Name.Equals(extractionName));
            var ws = GetNewWS(task.Endpoint);
            return ws.GetMyLastUpRunDate(task.Endpoint.UniqueKey, extractionName, DataSet);
        }

        /// <summary>
        /// Sends the reset instruction to the Webservice from ExtractionTask
        /// </summary>
        /// <param name="extractionTask"></param>
        /// <returns></returns>
        public bool resetTask(ExtractionTask extractionTask)
        {
            // A task without an endpoint cannot be reset remotely, so false is returned without
            // contacting the server.
            if (extractionTask.Endpoint == null)
            {
                return false;
            }
            var ws = GetNewWS(extractionTask.Endpoint);
            return ws.ResetTask(extractionTask.Endpoint.UniqueKey, extractionTask.Name, extractionTask.SetName);
        }

        public List<ColumnWrapper> getColumnsForThisName(string DataSetName, Endpoint endpoint)
        {
            var ws = GetNewWS(endpoint);
            // The service returns an array, and it is copied into a List for callers.
            return ws.getColumnsForThisName(endpoint.UniqueKey, DataSetName).ToList();
        }

        public bool IsToolDisabled(Endpoint endpoint)
        {
            // A null endpoint is rejected here, before GetNewWS would raise its own
            // EndpointException.
            ParameterGuard.ThrowIfNull(endpoint, nameof(endpoint));

            var ws = GetNewWS(endpoint);
            return ws.IsDisabled(endpoint.UniqueKey);
        }

        public ValidationMessage LetServerMail(ServerMail mail, Endpoint endpoint)
        {
            var ws = GetNewWS(endpoint);
            // The endpoint's key is written onto the mail and replaces any key it already had.
            mail.UniqueKey = endpoint.UniqueKey;
            return ws.Sendmessage(mail);
        }

        public long GetPositionForStream(string name, int batch)
        {
            // The first stored task with this exact name supplies the endpoint. The batch number
            // is passed through unchanged.
            var task = ExtractionTaskController.GetInstance().GetAll<ExtractionTask>()
                                                    .FirstOrDefault(x => x.Name.Equals(name));
            var ws = GetNewWS(task.Endpoint);
            return ws.getPositionOfUpload(task.Endpoint.UniqueKey, name, batch);
        }

        public List<ExtractionQueries> getQueryTasks(Endpoint endpoint)
        {
            // A missing endpoint or a null reply both give an empty list, so callers can iterate
            // without null checks.
            if (endpoint == null)
            {
                return new List<ExtractionQueries>();
            }

            var ws = GetNewWS(endpoint);
            var queries = ws.getQueryTasks(endpoint.UniqueKey);
            
            if (queries != null)
            {
                return queries.ToList();
            } else
            {
                return new List<ExtractionQueries>();
            }
        }

        public void SendResultsQueries(QueryResultWrapper result)
        {
            // The endpoint comes from the poll settings, not from the caller. Errors from the
            // service call reach the caller, unlike in sendQueryTaskResult.
            PollController pc = new PollController();
            var settings = pc.GetPollSettings();
            result.UniqueKey = settings.Endpoint.UniqueKey;
            var ws = GetNewWS(settings.Endpoint);
            ws.SendResultsQueries(result);
        }

        public string SyncWithServer(ExtractionTask task, string Name, string query, bool push)
        {
            var ws = GetNewWS(task.Endpoint);
            return ws.SyncWithServer(task.Endpoint.UniqueKey, Name, query, push);
        }

        /// <summary>
        /// Polling never throws from the service call. A disabled endpoint or any failure in
        /// building the client or calling it gives an empty list.
        /// </summary>
        public List<CommandWrapper> GetCommandsFromServer()
        {
            List<CommandWrapper> list = new List<CommandWrapper>();
            PollController pc = new PollController();
            var settings = pc.GetPollSettings();

            if (!settings.Endpoint.IsEnabled)
            {
                return list;
            }

            try
            {
                var ws = GetNewWS(settings.Endpoint); 
                var commands = ws.GetMyOpenCommands(settings.Endpoint.UniqueKey);
                if (commands != null)
                {
                    list = commands.ToList();
                }
                return list;
            } catch (Exception)
            {
                return list;
            }
        }

        public void SyncConnector(List<ClientConnectorWrapper> connectors)
        {
            PollController pc = new PollController();
            var settings = pc.GetPollSettings();
            // Nothing is sent when the poll settings have no endpoint or it is disabled.
            if(settings.Endpoint != null && settings.Endpoint.IsEnabled)
            {
                var ws = GetNewWS(settings.Endpoint);
                ws.SyncConnectors(settings.Endpoint.UniqueKey, connectors.ToArray());
            }
        }

        public void SyncTasks(List<ClientTaskWrapper> tasks)
        {
            PollController pc = new PollController();
            var settings = pc.GetPollSettings();
            if (settings.Endpoint != null && settings.Endpoint.IsEnabled)
            {
                var ws = GetNewWS(settings.Endpoint);
                ws.SyncTasks(settings.Endpoint.UniqueKey, tasks.ToArray());
            }
        }


        /// <summary>
        /// Queries come back oldest first by CreationDate. A disabled endpoint or any failure gives
        /// an empty list.
        /// </summary>
        public List<QueryTaskWrapper> getQueriesToRun()
        {
            PollController pc = new PollController();
            var settings = pc.GetPollSettings();
            if (!settings.Endpoint.IsEnabled)
            {
                return new List<QueryTaskWrapper>();
            }

            try
            {
                var ws = GetNewWS(settings.Endpoint);
                
                var queries = ws.GetQueries(settings.Endpoint.UniqueKey);

                if (queries != null)
                {
                    return queries.OrderBy(x => x.CreationDate).ToList();
                }

            }
            catch (Exception)
            {
           
            }
            return new List<QueryTaskWrapper>();
     
        }

        public void sendQueryTaskResult(QueryResultWrapper wrapper)
        {
            PollController pc = new PollController();
            var settings = pc.GetPollSettings();
            // The key is stamped before the try. Only failures in building the client or in the
            // call itself are swallowed.
            wrapper.UniqueKey = settings.Endpoint.UniqueKey;
            try
            {
                var ws = GetNewWS(settings.Endpoint);
                ws.SendResultsQueries(wrapper);
            } catch (Exception)
            {

            }
        }

        public void CreateTaskLog(BaseTask task)
        {
            // Pulls every log field from the task and passes the task along, so a final failure
            // can be reported in its own log.
            CreateTaskLog(task.Endpoint, task.Retries, task.ID, task.DatabaseName, task.HadErrorLastRun, task.GetTaskType(), 
                                task.LastRunDateTime, task.GetServerLogs(), task.UniqueTaskID, task);
        }

        public void CreateTaskLog(Endpoint endpoint, long retries, long id, string databaseName, bool hadErrorLastRun, TaskTypes taskType, 
                                 DateTime lastRunDateTime, List<DataExtractionWebservice.LogRecord> logs, Guid uniqueId, BaseTask baseTask = null)
        {
            //to save upload time for data that does not have to be uploaded quickly
            if (retries % 4 == 0 || !hadErrorLastRun)
            {
                // The log is attempted up to five times. After the fifth failure, an error entry
                // is added to baseTask when one was given.
                var retry = 0;
                do
                {
                    try
                    {
                        var ws = GetNewWS(endpoint);
                        ws.CreateLog(endpoint.UniqueKey, id, databaseName, hadErrorLastRun, taskType, lastRunDateTime, logs.ToArray(), 
                                     System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), uniqueId);

                    }
                    catch (Exception e)
                    {
                        retry++;
                        if(retry == 5 && baseTask != null)
                        {
                            baseTask.AddMessageLog(this, new LogEventArgs("Error creating task log!", e, false));
                        }
                        // In a do-while, continue jumps to the loop condition, so the loop stops
                        // once retry reaches 5.
                        continue;
                    }
                    // The break is reached only after CreateLog returned without throwing.
                    break;
                } while (retry != 5);
            }
        }

        public void ClearLogs(BaseTask task)
        {
            // Clearing logs is best effort. Failures in building the client or calling it are
            // ignored.
            try
            {
                ITransferService ws = GetNewWS(task.Endpoint);
                ws.ClearLogs(task.Endpoint.UniqueKey, task.ID, task.GetTaskType());
            }
            catch (Exception)
            {
            }
        }

        public List<UpdateFilesTaskWrapper> GetUpdateFilesTasks(Endpoint endpoint)
        {
            // A disabled endpoint is not contacted. Tasks come back oldest first by CreationDate,
            // and any failure gives an empty list.
            if (!endpoint.IsEnabled)
            {
                return new List<UpdateFilesTaskWrapper>();
            }

            try
            {
                var ws = GetNewWS(endpoint);
                var tasks = ws.GetUpdateTasks(endpoint.UniqueKey);
                if (tasks != null)
                {
                    return tasks.OrderBy(x => x.CreationDate).ToList();
                }
            }
            catch (Exception)
            {
            }
            return new List<UpdateFilesTaskWrapper>();
        }

        public void CheckEndpoints(bool forced = false)
        {
            var endpoints = LocalStorageController.GetInstance().GetListObjects<Endpoint>();
            foreach(var endpoint in endpoints)
            {
                // A missing EncryptedSettings is created in memory. It is persisted only when the
                // check below succeeds and Save runs.
                if(endpoint.EncryptedSettings == null)
                {
                    EncryptedSettings es = new EncryptedSettings();
                    endpoint.EncryptedSettings = es; 
                }
                // For example, a last successful check at 10:00 UTC and a one-hour
                // IsDisabledCheckTimeSpan allow the next check after 11:00 UTC. The forced flag
                // skips this wait.
                var NextCheckDate = endpoint.EncryptedSettings.LastSuccessfullCheckDate.Add(Constants.EndpointConstants.IsDisabledCheckTimeSpan);
                if (DateTime.UtcNow > NextCheckDate || forced)
                {
                    try
                    {
                        var state = IsToolDisabled(endpoint);
                        endpoint.EncryptedSettings.IsDisabled = state;
                        endpoint.EncryptedSettings.LastSuccessfullCheckDate = DateTime.UtcNow;
                        // The date is updated only after a successful check, so a failed check is
                        // retried on the next call.
                        endpoint.Save();
                    } catch(Exception)
                    {
                        
                    }
                }
            }
        }

        /// <summary>
        /// Tells if all endpoints are disabled or not
        /// </summary>
        /// <returns></returns>
        public bool AllEndpointsDisabled()
        {
            var endpoints = LocalStorageController.GetInstance().GetListObjects<Endpoint>();
            // All returns true for an empty sequence, so with no stored endpoints this reports
            // that all endpoints are disabled.
            return endpoints.All(e => !e.IsEnabled);
        }
    }
}
