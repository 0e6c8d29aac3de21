/*
 * Stores a remote endpoint's address, credentials, SSL flag, timeout and allowed usages, plus a
 * settings object kept encrypted in EncryptedSettingsData. Usages and EncryptedSettings are
 * working copies: Save flattens them into EndpointsUsages and EncryptedSettingsData before the
 * base save, and LoadOthers rebuilds them from those strings after the base load. Delete refuses
 * while a backup, extraction or restore task or the poll settings still refer to the endpoint.
 */
using DataExtractionTool.Constants;
using DataExtractionTool.Controller;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Encryption;
using DataExtractionTool.Helpers.Exceptions;
using DataExtractionTool.Model.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataExtractionTool.Model
{
    public class Endpoint : BaseModel
    {
        /// <summary>
        /// A new endpoint starts with TaskConstants.Timeout instead of the zero default of
        /// TimeSpan, and with SSL on.
        /// </summary>
        public Endpoint()
        {
            if (Timeout == TimeSpan.Zero)
                Timeout = TaskConstants.Timeout;

            SSL = true;
        }

        [ShowProperty(true)]
        public string EndpointName { get; set; }

        [ShowProperty(true)]
        public string EndpointAddress { get; set; }

        [ShowProperty(false)]
        public string Username { get; set; }

        [ShowProperty(false)]
        public string Password { get; set; }

        [ShowProperty(false)]
        public bool SSL { get; set; }

        [ShowProperty(false)]
        public string UniqueKey { get; set; }

        [DatabaseIgnore]
        [ShowProperty(false)]
        public List<EndpointUsage> Usages { get; set; }

        [ShowProperty(false)]
        public string EndpointsUsages { get; set; }

        public TimeSpan Timeout { get; set; }

        /// <summary>
        /// A null EncryptedSettings makes the comparison null == false, which is false, so an
        /// endpoint whose settings are not loaded reads as disabled.
        /// </summary>
        [ShowProperty(true)]
        [DatabaseIgnore]
        public bool IsEnabled { get { return EncryptedSettings?.IsDisabled == false; } }

        public string EncryptedSettingsData { get; set; }

        [DatabaseIgnore]
        public EncryptedSettings EncryptedSettings { get; set; }

        /// <summary>
        /// The strings are refreshed before base.Save so the stored columns match the current list
        /// and settings; a null Usages leaves the previous EndpointsUsages text untouched.
        /// </summary>
        public override void Save()
        {
            if (Usages != null)
                EndpointsUsages = string.Join(", ", Usages);
            SaveEncryptedSettings();
            base.Save();
        }

        public override void LoadOthers()
        {
            base.LoadOthers();

            SetCommaUsageToList();

            LoadEncryptedSettings();
        }

        /// <summary>
        /// Replaces Usages on every call, so blank text yields an empty list rather than null. Save
        /// joins names with ", ", and stripping spaces from each split item undoes that; Enum.Parse
        /// here is case-sensitive and throws ArgumentException on an unknown name.
        /// </summary>
        private void SetCommaUsageToList()
        {
            Usages = new List<EndpointUsage>();
            if (string.IsNullOrWhiteSpace(EndpointsUsages))
            {
                return;
            }

            var items = EndpointsUsages.Split(',').ToList();
            foreach (var item in items)
            {
                var replacedItem = item.Replace(" ", "");
                var value = (EndpointUsage)Enum.Parse(typeof(EndpointUsage), replacedItem);
                Usages.Add(value);
            }
        }

        /// <summary>
        /// Usage is checked by matching Endpoint.ID across all three task kinds; a task match is
        /// reported before a polling match, and base.Delete runs only when neither holds.
        /// </summary>
        public override void Delete()
        {
            List<BaseTask> tasks = new List<BaseTask>();
            tasks.AddRange(TaskController.GetInstance().GetAll<BackupTask>());
            tasks.AddRange(TaskController.GetInstance().GetAll<ExtractionTask>());
            tasks.AddRange(TaskController.GetInstance().GetAll<RestoreTask>());
            var res = tasks.Where(x => x.Endpoint.ID == ID).ToList();

            var settings = (new PollController().GetPollSettings());

            if (res.Count > 0)
            {
                throw new EndpointException("Unable to delete, since the endpoint is still in use by a task!");
            }
            else if (settings.Endpoint?.ID == ID)
            {
                throw new EndpointException("Unable to delete, since the endpoint is still in use by Polling!");
            }

            base.Delete();
        }

        /// <summary>
        /// Blank data gives a new EncryptedSettings object instead of null.
        /// </summary>
        private void LoadEncryptedSettings()
        {
            if (string.IsNullOrWhiteSpace(EncryptedSettingsData))
            {
                EncryptedSettings = new EncryptedSettings();
                return;
            }

            EncryptedSettings = EncryptionHelper.Decrypt<EncryptedSettings>(EncryptedSettingsData);
        }

        private void SaveEncryptedSettings()
        {
            EncryptedSettingsData = EncryptionHelper.Encrypt(EncryptedSettings);
        }
    }
}
