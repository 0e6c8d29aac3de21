// Stand-in for the Data Extraction Tool's web service (the TransferService the tool registers
// with, uploads to, downloads from and polls). Hosts the program's own ITransferService contract
// (src/DataExtractionWebservice) with ServiceHost and a streamed BasicHttpBinding.
//
// Start: MONO_IOMAP=all mono TransferService.exe http://127.0.0.1:8733/TransferService.svc DATAFOLDER
// It prints "TransferService ready on ADDRESS, data in FOLDER" once it listens.
//
// All state lives in DATAFOLDER (KEY is a client's registration GUID):
//   accounts.txt                        accounts that may register, one "name:password" a line
//                                       (plain password; lines starting with # are skipped)
//   zippassword.txt                     optional: password of the uploaded extraction zips (the
//                                       program's Compression.ZipPassword); without it zips are read
//                                       as unprotected
//   clients/KEY.json                    a registered client; IsDisabled is false only for these,
//                                       every other keyed call fails for an unknown key
//   uploads/KEY/SUBFOLDER/FILE          finished uploads (UploadFile, UploadBackup, Upload)
//   uploads/KEY/.partial/task-TASK.BATCH   an UploadFile/UploadBackup in progress (getPositionOfUpload)
//   uploads/KEY/.partial/file-FILE      a chunked Upload in progress (GetUploadedBytes)
//   extractions/KEY/TASK/DATASET/BATCH.sqlite   the SQLite file of each extraction zip sent by
//                                       UploadFile; GetMyMax, GetMyLastUpRunDate and
//                                       getColumnsForThisName read these, ResetTask deletes DATASET/
//   downloads/FILE                      files DownloadChunk serves (FILE = DownloadRequest.Filename),
//                                       1 MB a chunk
//   queue/KEY/commands/*.json           a CommandWrapper each, e.g. {"Command":"Run","Task":3,"Type":"Backup"};
//                                       handed out once by GetMyOpenCommands, then deleted
//   queue/KEY/updates/*.json            an UpdateFilesTaskWrapper each; handed out once by GetUpdateTasks
//   queue/KEY/queries/*.json            a QueryTaskWrapper each; handed out by GetQueries until
//                                       SendResultsQueries brings the result for its ID
//   (queued items are handed out in file name order; a connector given only by ConnectorID gets
//    its other fields from connectors/KEY.json)
//   results/KEY/ID.json                 query results received (SendResultsQueries)
//   queries/KEY.json                    extraction queries by task name: SyncWithServer stores a pushed
//                                       query (a pulled one only if none is held) and answers the held
//                                       one; getQueryTasks lists them
//   connectors/KEY.json, tasks/KEY.json the lists last sent by SyncConnectors and SyncTasks
//   logs/KEY/TYPE-ID.jsonl              task logs, one CreateLog call a line; ClearLogs deletes the file
//   mails/KEY/TIME.json                 mails received by Sendmessage
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using DataExtractionTool.DataExtractionWebservice;

namespace TransferServiceStub
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: TransferService.exe http://127.0.0.1:8733/TransferService.svc DATAFOLDER");
                return 2;
            }

            var address = new Uri(args[0]);
            if (!address.IsLoopback)
            {
                Console.Error.WriteLine("The address must be on 127.0.0.1 or localhost.");
                return 2;
            }

            var dataFolder = Path.GetFullPath(args[1]);
            var binding = new BasicHttpBinding(BasicHttpSecurityMode.None)
            {
                TransferMode = TransferMode.Streamed,
                HostNameComparisonMode = HostNameComparisonMode.Exact,
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                SendTimeout = TimeSpan.FromMinutes(10),
                ReceiveTimeout = TimeSpan.FromMinutes(10)
            };
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;

            var host = new ServiceHost(new TransferService(dataFolder));
            host.AddServiceEndpoint(typeof(ITransferService), binding, address);
            host.Open();
            Console.WriteLine("TransferService ready on " + address + ", data in " + dataFolder);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
