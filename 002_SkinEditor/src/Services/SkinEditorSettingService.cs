/*
 * Keeps the skin editor's options and a list of keyed entries in static fields, and saves them as
 * XML through the DevExpress XmlXtraSerializer under the root name SkinEditor. The constructor
 * loads the settings file, seeding it from an embedded resource when it does not exist yet. After
 * that, each change made through an option setter or an add or remove method copies all state into
 * one shared transfer object and rewrites the whole file. Because the state is static, every
 * instance of the service reads and changes the same values and the same bound list. Entries are
 * looked up by setting type plus a key string built by the extension class at the end, and several
 * display options can make lookups of certain types report nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Serializing.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using SkinEditor.Common;

namespace SkinEditor.Services {
    /// <summary>
    /// Implements both interfaces over the same static fields, so a read or write through any
    /// instance reaches the shared state.
    /// </summary>
    public class SkinEditorSettingService : ISkinEditorSettingService, ISkinEditorProperties {
        /// <summary>
        /// Serialization shape of the settings file: one attributed property per option plus the
        /// entry list. Before a save it is filled from the statics, and after a load its values are
        /// copied back into them.
        /// </summary>
        class FakeForXMLSave : ISkinEditorProperties {
            /// <summary>
            /// Copies the current static values in, so any property the deserializer leaves
            /// untouched keeps its in-memory value. SettingsVersion is not copied and starts at 0.
            /// </summary>
            public FakeForXMLSave() {
                SettingList = new List<SkinEditorSetting>();
                AutoSaveInterval = autoSaveIntervalCore;
                ShowHiddenSkinElement = showHiddenSkinElementCore;
                ShowHiddenProperties = showHiddenPropertiesCore;
                AllowSkinElementGroupName = allowSkinElementGroupName;
                AllowSkinElementDisplayName = allowSkinElementDisplayName;
                AllowPropertyDisplayNameAttribute = allowPropertyDisplayNameAttribute;
                AllowPropertyCategoryAttribute = allowPropertyCategoryAttribute;
                UseInternalSvgIconEditor = useInternalSvgIconEditor;
                InstantPreviewRefresh = instantPreviewRefresh;
                SynchronizeOpenedSkins = synchronizeOpenedSkins;
                FullSkinCreate = fullSkinCreate;
                AutoSave = autoSave;
                CloseMagnifierOnMouseClick = closeMagnifierOnMouseClick;
                CloseFindEverythingOnMouseClick = closeFindEverythingOnMouseClick;
                LeftPanelWidth = leftPanelWidth;
                RightPanelWidth = rightPanelWidth;
                BottomPanelHeight = bottomPanelHeight;
                MagnifierFactor = magnifierFactor;
            }
            /// <summary>
            /// The serializer calls this while reading SettingList to get the object to fill for
            /// each stored item. The item is added to the list before it is returned, so the list
            /// grows as items are read.
            /// </summary>
            internal object XtraFindSettingListItem(XtraItemEventArgs e) {
                var item = new SkinEditorSetting();
                SettingList.Add(item);
                return item;
            }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public bool AllowPropertyCategoryAttribute { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public bool AllowPropertyDisplayNameAttribute { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public bool AllowSkinElementDisplayName { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public bool AllowSkinElementGroupName { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public TimeSpan AutoSaveInterval { get; set; }
            /// <summary>
            /// Read back item by item through XtraFindSettingListItem.
            /// </summary>
            [DevExpress.Utils.Serializing.XtraSerializableProperty(XtraSerializationVisibility.Collection, false, true, true)] public List<SkinEditorSetting> SettingList { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public bool ShowHiddenProperties { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public bool ShowHiddenSkinElement { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public bool UseInternalSvgIconEditor { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public bool SynchronizeOpenedSkins { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public bool FullSkinCreate { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public bool AutoSave { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public virtual bool CloseMagnifierOnMouseClick { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public virtual bool CloseFindEverythingOnMouseClick { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public int LeftPanelWidth { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public int RightPanelWidth { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public int BottomPanelHeight { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public float MagnifierFactor { get; set; }
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public bool InstantPreviewRefresh { get; set; }
            /// <summary>
            /// Compared with 202 by ShouldUpdateSettingsVersion. A file without this value leaves
            /// it at 0, which counts as outdated.
            /// </summary>
            [DevExpress.Utils.Serializing.XtraSerializableProperty] public int SettingsVersion { get; set; }
        }
        /// <summary>
        /// Created during static initialization, before the option fields below get their initial
        /// values, so its constructor copies only type defaults (false, 0, a zero interval).
        /// CreateSaveObject overwrites every property before each save.
        /// </summary>
        static FakeForXMLSave fake = new FakeForXMLSave();

        /// <summary>
        /// One serializer is shared by every load and save in the class.
        /// </summary>
        static XmlXtraSerializer serializer = new XmlXtraSerializer();

        /// <summary>
        /// Public and static, so bound controls and every service instance share one list. The
        /// batch methods switch off its change events and raise a single reset afterwards.
        /// </summary>
        public static BindingList<SkinEditorSetting> SettingList = new BindingList<SkinEditorSetting>();
        /// <summary>
        /// Each option has a Default constant and a static backing field that starts at it.
        /// InitializeSettingService repeats these defaults in its first-run expressions.
        /// </summary>
        const bool DefaultAllowPropertyCategoryAttribute = true;
        static bool allowPropertyCategoryAttribute = DefaultAllowPropertyCategoryAttribute;
        const bool DefaultAllowPropertyDisplayNameAttribute = true;
        static bool allowPropertyDisplayNameAttribute = DefaultAllowPropertyDisplayNameAttribute;
        const bool DefaultAllowSkinElementDisplayName = true;
        static bool allowSkinElementDisplayName = DefaultAllowSkinElementDisplayName;
        const bool DefaultAllowSkinElementGroupName = true;
        static bool allowSkinElementGroupName = DefaultAllowSkinElementGroupName;
        const bool DefaultUseInternalSvgIconEditor = true;
        static bool useInternalSvgIconEditor = DefaultUseInternalSvgIconEditor;
        const bool DefaultSynchronizeOpenedSkins = true;
        static bool synchronizeOpenedSkins = DefaultSynchronizeOpenedSkins;
        const bool DefaultFullSkinCreate = false;
        static bool fullSkinCreate = DefaultFullSkinCreate;
        const bool DefaultInstantPreviewRefresh = true;
        static bool instantPreviewRefresh = DefaultInstantPreviewRefresh;
        const bool DefaultCloseMagnifierOnMouseClick = true;
        static bool closeMagnifierOnMouseClick = DefaultCloseMagnifierOnMouseClick;
        const bool DefaultCloseFindEverythingOnMouseClick = true;
        static bool closeFindEverythingOnMouseClick = DefaultCloseFindEverythingOnMouseClick;
        const bool DefaultAutoSave = true;
        static bool autoSave = DefaultAutoSave;
        const bool DefaultShowHiddenPropertiesCore = false;
        static bool showHiddenPropertiesCore = DefaultShowHiddenPropertiesCore;
        const bool DefaultShowHiddenSkinElementCore = false;
        static bool showHiddenSkinElementCore = DefaultShowHiddenSkinElementCore;
        const int DefaultLeftPanelWidth = 285;
        static int leftPanelWidth = DefaultLeftPanelWidth;
        const int DefaultRightPanelWidth = 360;
        static int rightPanelWidth = DefaultRightPanelWidth;
        const int DefaultBottomPanelHeight = 360;
        static int bottomPanelHeight = DefaultBottomPanelHeight;
        const float DefaultMagnifierFactor = 2.0f;
        static float magnifierFactor = DefaultMagnifierFactor;
        /// <summary>
        /// Holds Int32.MinValue only until the first load replaces it with the stored version.
        /// </summary>
        static int settingsVersion = Int32.MinValue;
        /// <summary>
        /// Ten minutes until a load. After a load it holds the file's interval, or this value if
        /// the file has none.
        /// </summary>
        static TimeSpan autoSaveIntervalCore = new TimeSpan(0, 10, 0);
        /// <summary>
        /// Every construction reloads the file into the shared static state. Creating another
        /// instance therefore replaces the values held by earlier ones with what is on disk.
        /// </summary>
        public SkinEditorSettingService() {
            InitializeSettingService();
        }
        /// <summary>
        /// Loads settings from disk, seeding the file from the embedded resource first if it did
        /// not exist. Loaded items replace the current contents of SettingList.
        /// </summary>
        static void InitializeSettingService() {
            bool exists;
            // Creates the file if it is missing and reports through exists whether it was already
            // there. That flag decides both the seeding below and the first-run defaults further
            // down.
            FileSaveHelper.CreateIfNotExist(FileSaveHelper.SettingsFullPath, out exists);
            if(!exists) {
                // On first run, the embedded settings resource is copied into the new file so that
                // it starts with an entry list.
                using(Stream specialSettings = Assembly.GetExecutingAssembly().GetManifestResourceStream("SkinEditor.Resources.SkinEditor.SkinEditor.settings")) {
                    using(FileStream fileWriter = new FileStream(FileSaveHelper.SettingsFullPath, FileMode.Create)) {
                        // Copies the resource one byte at a time, Length times.
                        for(int i = 0; i < specialSettings.Length; i++) {
                            fileWriter.WriteByte((Byte)specialSettings.ReadByte());
                        }
                        fileWriter.Close();
                    }
                }
            }
            // Reads into a fresh transfer object, not the shared one used for saving. Its
            // SettingList starts empty and is filled through XtraFindSettingListItem.
            FakeForXMLSave storage = new FakeForXMLSave();
            serializer.DeserializeObject(storage, FileSaveHelper.SettingsFullPath, "SkinEditor");
            // Events stay off while the list is replaced, so bound controls see one ResetBindings
            // instead of one change per item.
            SettingList.RaiseListChangedEvents = false;
            SettingList.Clear();
            foreach(SkinEditorSetting listSetting in storage.SettingList) {
                SettingList.Add(listSetting);
            }
            SettingList.RaiseListChangedEvents = true;
            SettingList.ResetBindings();
            // Options follow three patterns keyed on exists. Flags whose default is false use
            // exists && stored, flags whose default is true use !exists || stored, and numbers
            // take their Default constant when !exists. So on first run every option takes its
            // default whatever the seeded file holds; for example, exists false gives
            // allowSkinElementGroupName true. Only the entry list, the interval and the version
            // come from the seeded file.
            showHiddenSkinElementCore = exists && storage.ShowHiddenSkinElement;
            showHiddenPropertiesCore = exists && storage.ShowHiddenProperties;
            // These expressions write the defaults out directly instead of reading the Default
            // constants, so a changed default must be changed here too.
            allowSkinElementGroupName = !exists || storage.AllowSkinElementGroupName;
            allowSkinElementDisplayName = !exists || storage.AllowSkinElementDisplayName;
            allowPropertyDisplayNameAttribute = !exists || storage.AllowPropertyDisplayNameAttribute;
            allowPropertyCategoryAttribute = !exists || storage.AllowPropertyCategoryAttribute;
            useInternalSvgIconEditor = !exists || storage.UseInternalSvgIconEditor;
            instantPreviewRefresh = !exists || storage.InstantPreviewRefresh;
            synchronizeOpenedSkins = !exists || storage.SynchronizeOpenedSkins;
            fullSkinCreate = exists && storage.FullSkinCreate;
            autoSave = !exists || storage.AutoSave;
            // Taken from the file even on first run, and not held to the 5 second minimum that the
            // AutoSaveInterval setter applies.
            autoSaveIntervalCore = storage.AutoSaveInterval;
            closeMagnifierOnMouseClick = !exists || storage.CloseMagnifierOnMouseClick;
            closeFindEverythingOnMouseClick = !exists || storage.CloseFindEverythingOnMouseClick;
            leftPanelWidth = !exists ? DefaultLeftPanelWidth : storage.LeftPanelWidth;
            rightPanelWidth = !exists ? DefaultRightPanelWidth : storage.RightPanelWidth;
            bottomPanelHeight = !exists ? DefaultBottomPanelHeight : storage.BottomPanelHeight;
            magnifierFactor = !exists ? DefaultMagnifierFactor : storage.MagnifierFactor;
            settingsVersion = storage.SettingsVersion;
        }
        /// <summary>
        /// True for any stored version below 202. For example, a file saved with 201, or one
        /// without a version (0), returns true. UpdateSettingsVersion and ResetToDefault both set
        /// 202.
        /// </summary>
        public bool ShouldUpdateSettingsVersion() => SettingsVersion < 202;
        /// <summary>
        /// Removing before adding keeps at most one entry per type and key, and moves a replaced
        /// entry to the end of the list. Nothing is saved here.
        /// </summary>
        static void AddCore(string propertyKey, SkinEditorSettingType propertyType, string value) {
            RemoveCore(propertyKey, propertyType);
            SettingList.Add(new SkinEditorSetting { SettingType = propertyType, Key = propertyKey, Value = value });
        }
        /// <summary>
        /// Reuses the single static transfer object instead of allocating one. It copies every
        /// option plus a ToList snapshot of the entries, so list changes made during a save do not
        /// alter the object being written.
        /// </summary>
        static FakeForXMLSave CreateSaveObject() {
            fake.SettingList = SettingList.ToList();
            fake.ShowHiddenSkinElement = showHiddenSkinElementCore;
            fake.ShowHiddenProperties = showHiddenPropertiesCore;
            fake.AllowSkinElementGroupName = allowSkinElementGroupName;
            fake.AllowSkinElementDisplayName = allowSkinElementDisplayName;
            fake.AllowPropertyDisplayNameAttribute = allowPropertyDisplayNameAttribute;
            fake.AllowPropertyCategoryAttribute = allowPropertyCategoryAttribute;
            fake.AutoSave = autoSave;
            fake.AutoSaveInterval = autoSaveIntervalCore;
            fake.UseInternalSvgIconEditor = useInternalSvgIconEditor;
            fake.InstantPreviewRefresh = instantPreviewRefresh;
            fake.SynchronizeOpenedSkins = synchronizeOpenedSkins;
            fake.FullSkinCreate = fullSkinCreate;
            fake.CloseMagnifierOnMouseClick = closeMagnifierOnMouseClick;
            fake.CloseFindEverythingOnMouseClick = closeFindEverythingOnMouseClick;
            fake.LeftPanelWidth = leftPanelWidth;
            fake.RightPanelWidth = rightPanelWidth;
            fake.BottomPanelHeight = bottomPanelHeight;
            fake.MagnifierFactor = magnifierFactor;
            fake.SettingsVersion = settingsVersion;
            return fake;
        }
        /// <summary>
        /// Linear scan that removes only the first entry matching both type and key, using ordinal,
        /// case-sensitive string equality. A pair with no match is ignored. Nothing is saved here.
        /// </summary>
        static void RemoveCore(string propertyKey, SkinEditorSettingType propertyType) {
            for(int i = 0; i < SettingList.Count; i++) {
                var setting = SettingList[i];
                if(setting.SettingType == propertyType && propertyKey == setting.Key) {
                    SettingList.Remove(setting);
                    return;
                }
            }
        }
        /// <summary>
        /// Batch form of AddProperty. Each item replaces any entry with the same type and key,
        /// bound controls get one reset, and the file is written once at the end instead of once
        /// per item.
        /// </summary>
        public void AddProperties(IEnumerable<SkinEditorSetting> enumerable) {
            SettingList.RaiseListChangedEvents = false;
            foreach(var setting in enumerable) {
                AddCore(setting.Key, setting.SettingType, setting.Value);
            }
            SettingList.RaiseListChangedEvents = true;
            SettingList.ResetBindings();
            serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
        }
        /// <summary>
        /// Writes the whole settings file on every call, even when the value is unchanged.
        /// </summary>
        public void AddProperty(string propertyKey, SkinEditorSettingType propertyType, string value) {
            AddCore(propertyKey, propertyType, value);
            serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
        }
        /// <summary>
        /// Display options can veto the lookup. With ShowHiddenSkinElement or ShowHiddenProperties
        /// on, entries of the matching Hide type count as absent. With the group name, display
        /// name, category or display-name-attribute option off, entries of that type count as
        /// absent. Other types go straight to the scan. Example: a stored HideProperty entry for
        /// key k gives false while ShowHiddenProperties is true.
        /// </summary>
        public bool ContainsProperty(string propertyKey, SkinEditorSettingType propertyType) {
            switch (propertyType) {
                case SkinEditorSettingType.HideSkinElement:
                    if(ShowHiddenSkinElement)
                        return false;
                    break;
                case SkinEditorSettingType.HideProperty:
                    if (ShowHiddenProperties)
                        return false;
                    break;
                case SkinEditorSettingType.SkinElementGroupName:
                    if (!AllowSkinElementGroupName)
                        return false;
                    break;
                case SkinEditorSettingType.SkinElementDisplayName:
                    if (!AllowSkinElementDisplayName)
                        return false;
                    break;
                case SkinEditorSettingType.PropertyCategoryAttribute:
                    if (!AllowPropertyCategoryAttribute)
                        return false;
                    break;
                case SkinEditorSettingType.PropertyDisplayNameAttribute:
                    if (!AllowPropertyDisplayNameAttribute)
                        return false;
                    break;
            }
            // A match needs the same type and an exactly equal key.
            foreach(var setting in SettingList) {
                if (setting.SettingType == propertyType && propertyKey == setting.Key)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Uses the same gating as ContainsProperty and returns null wherever that returns false.
        /// The entry returned is the list's own object, so changing its Value alters the shared
        /// list without writing the file until some later save.
        /// </summary>
        public SkinEditorSetting GetProperty(string propertyKey, SkinEditorSettingType propertyType) {
            switch (propertyType) {
                case SkinEditorSettingType.HideSkinElement:
                    if (ShowHiddenSkinElement)
                        return null;
                    break;
                case SkinEditorSettingType.HideProperty:
                    if (ShowHiddenProperties)
                        return null;
                    break;
                case SkinEditorSettingType.SkinElementGroupName:
                    if (!AllowSkinElementGroupName)
                        return null;
                    break;
                case SkinEditorSettingType.SkinElementDisplayName:
                    if (!AllowSkinElementDisplayName)
                        return null;
                    break;
                case SkinEditorSettingType.PropertyCategoryAttribute:
                    if (!AllowPropertyCategoryAttribute)
                        return null;
                    break;
                case SkinEditorSettingType.PropertyDisplayNameAttribute:
                    if (!AllowPropertyDisplayNameAttribute)
                        return null;
                    break;
            }
            for(int i = 0; i < SettingList.Count; i++) {
                var setting = SettingList[i];
                if(setting.SettingType == propertyType && propertyKey == setting.Key)
                    return SettingList[i];
            }
            return null;
        }
        /// <summary>
        /// Batch removal with one reset and one file write. Each item removes at most one matching
        /// entry, and only its type and key are used.
        /// </summary>
        public void RemoveProperties(IEnumerable<SkinEditorSetting> enumerable) {
            SettingList.RaiseListChangedEvents = false;
            foreach(var setting in enumerable) {
                RemoveCore(setting.Key, setting.SettingType);
            }
            SettingList.RaiseListChangedEvents = true;
            SettingList.ResetBindings();
            serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
        }
        /// <summary>
        /// Writes the file even when no entry matched.
        /// </summary>
        public void RemoveProperty(string propertyKey, SkinEditorSettingType propertyType) {
            RemoveCore(propertyKey, propertyType);
            serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
        }
        /// <summary>
        /// The file is deleted so InitializeSettingService reseeds it from the embedded defaults
        /// and takes the Default values. The list is cleared first.
        /// </summary>
        public void ResetToDefault() {
            // File.Delete does nothing when the file is already gone, so a reset still proceeds
            // without a file.
            File.Delete(FileSaveHelper.SettingsFullPath);
            SettingList.Clear();
            InitializeSettingService();
            // Runs after the reload, so it overrides whatever version the seeded file held. The
            // setter writes the file only when that value differs from 202.
            SettingsVersion = 202;
        }
        /// <summary>
        /// Unless updateVersionOnly is true, saves the current state to the temporary settings path
        /// and then replaces the in-memory entry list with the embedded resource's list. The
        /// options are kept. Change events stay on here, so the replacement raises one event per
        /// item.
        /// </summary>
        public void UpdateSettingsVersion(bool updateVersionOnly = false) {
            if (!updateVersionOnly) {
                // Written before the list is replaced, so the temporary file holds the entries as
                // they were.
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.GetTempSettingsFullPath(), "SkinEditor");
                using(Stream specialSettings = Assembly.GetExecutingAssembly().GetManifestResourceStream("SkinEditor.Resources.SkinEditor.SkinEditor.settings")) {
                    var storage = new FakeForXMLSave();
                    serializer.DeserializeObject(storage, specialSettings, "SkinEditor");
                    // At this point the new list exists only in memory. It reaches the main file
                    // through the SettingsVersion save below, which is skipped when the version
                    // already equals 202, or through any later save.
                    SettingList.Clear();
                    foreach(SkinEditorSetting listSetting in storage.SettingList) {
                        SettingList.Add(listSetting);
                    }
                }
            }
            SettingsVersion = 202;
        }
        /// <summary>
        /// Every option setter follows one pattern: return when the value is unchanged, otherwise
        /// store it and rewrite the whole file from CreateSaveObject.
        /// </summary>
        public virtual bool CloseFindEverythingOnMouseClick {
            get { return closeFindEverythingOnMouseClick; }
            set {
                if(closeFindEverythingOnMouseClick == value)
                    return;
                closeFindEverythingOnMouseClick = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        public virtual bool CloseMagnifierOnMouseClick {
            get { return closeMagnifierOnMouseClick; }
            set {
                if(closeMagnifierOnMouseClick == value)
                    return;
                closeMagnifierOnMouseClick = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        /// <summary>
        /// When false, PropertyCategoryAttribute entries are hidden from ContainsProperty and
        /// GetProperty but stay in the list and the file.
        /// </summary>
        public bool AllowPropertyCategoryAttribute {
            get {
                return allowPropertyCategoryAttribute;
            }
            set {
                if(allowPropertyCategoryAttribute == value) {
                    return;
                }
                allowPropertyCategoryAttribute = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        public bool AllowPropertyDisplayNameAttribute {
            get {
                return allowPropertyDisplayNameAttribute;
            }
            set {
                if(allowPropertyDisplayNameAttribute == value) {
                    return;
                }
                allowPropertyDisplayNameAttribute = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        public bool AllowSkinElementDisplayName {
            get {
                return allowSkinElementDisplayName;
            }
            set {
                if(allowSkinElementDisplayName == value) {
                    return;
                }
                allowSkinElementDisplayName = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        /// <summary>
        /// When false, SkinElementGroupName entries are hidden from lookups without being removed.
        /// </summary>
        public bool AllowSkinElementGroupName {
            get {
                return allowSkinElementGroupName;
            }
            set {
                if(allowSkinElementGroupName == value) {
                    return;
                }
                allowSkinElementGroupName = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        public bool AutoSave {
            get {
                return autoSave;
            }
            set {
                if(autoSave == value) {
                    return;
                }
                autoSave = value;
                // Turning auto-save on or off also enables or disables the shared auto-save timer
                // at once.
                AutoSaveService.Timer.Enabled = autoSave;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        /// <summary>
        /// Values under 5 seconds are ignored without error; for example, 3 seconds keeps the old
        /// interval. There is no unchanged-value check, so assigning the same interval still resets
        /// the timer and rewrites the file.
        /// </summary>
        public TimeSpan AutoSaveInterval {
            get {
                return autoSaveIntervalCore;
            }
            set {
                if(value.TotalSeconds < 5)
                    return;
                autoSaveIntervalCore = value;
                // The timer takes milliseconds, so 10 minutes becomes 600000.
                AutoSaveService.Timer.Interval = AutoSaveInterval.TotalMilliseconds;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        /// <summary>
        /// Turning this on makes ContainsProperty and GetProperty ignore HideProperty entries; the
        /// entries stay stored.
        /// </summary>
        public bool ShowHiddenProperties {
            get {
                return showHiddenPropertiesCore;
            }
            set {
                if(showHiddenPropertiesCore == value) {
                    return;
                }
                showHiddenPropertiesCore = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        /// <summary>
        /// Turning this on makes lookups ignore HideSkinElement entries; the entries stay stored.
        /// </summary>
        public bool ShowHiddenSkinElement {
            get {
                return showHiddenSkinElementCore;
            }
            set {
                if(showHiddenSkinElementCore == value) {
                    return;
                }
                showHiddenSkinElementCore = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        public bool UseInternalSvgIconEditor {
            get {
                return useInternalSvgIconEditor;
            }
            set {
                if(useInternalSvgIconEditor == value) {
                    return;
                }
                useInternalSvgIconEditor = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        public bool SynchronizeOpenedSkins {
            get {
                return synchronizeOpenedSkins;
            }
            set {
                if(synchronizeOpenedSkins == value) {
                    return;
                }
                synchronizeOpenedSkins = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        public bool FullSkinCreate {
            get {
                return fullSkinCreate;
            }
            set {
                if(fullSkinCreate == value) {
                    return;
                }
                fullSkinCreate = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        public bool InstantPreviewRefresh {
            get {
                return instantPreviewRefresh;
            }
            set {
                if(instantPreviewRefresh == value) {
                    return;
                }
                instantPreviewRefresh = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        public int LeftPanelWidth {
            get {
                return leftPanelWidth;
            }
            set {
                if(leftPanelWidth == value) {
                    return;
                }
                leftPanelWidth = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        public int RightPanelWidth {
            get {
                return rightPanelWidth;
            }
            set {
                if(rightPanelWidth == value) {
                    return;
                }
                rightPanelWidth = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        public int BottomPanelHeight {
            get {
                return bottomPanelHeight;
            }
            set {
                if(bottomPanelHeight == value) {
                    return;
                }
                bottomPanelHeight = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        public float MagnifierFactor {
            get {
                return magnifierFactor;
            }
            set {
                // Uses exact float comparison, so any different value, however close, causes a
                // save.
                if(magnifierFactor == value) {
                    return;
                }
                magnifierFactor = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
        /// <summary>
        /// Setting this writes the file like the options do. UpdateSettingsVersion and
        /// ResetToDefault rely on that write to persist their changes.
        /// </summary>
        public int SettingsVersion {
            get {
                return settingsVersion;
            }
            set {
                if(settingsVersion == value) {
                    return;
                }
                settingsVersion = value;
                serializer.SerializeObject(CreateSaveObject(), FileSaveHelper.SettingsFullPath, "SkinEditor");
            }
        }
    }
    /// <summary>
    /// One stored entry. Lookups identify it by SettingType plus Key, and Value is returned exactly
    /// as stored.
    /// </summary>
    public class SkinEditorSetting {
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        public virtual string Key { get; set; }
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        public virtual SkinEditorSettingType SettingType { get; set; }
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        public virtual string Value { get; set; }
    }
    /// <summary>
    /// Builds and parses Key strings made of semicolon-separated parts, each a prefix such as Skin:
    /// or SkinElement: followed by its text.
    /// </summary>
    public static class SkinEditorSettingExtension {
        const string AdditionalKey = "AdditionalKey:";
        internal const string SkinElementParameter = "SkinElement:";
        internal const string SkinParameter = "Skin:";
        /// <summary>
        /// Returns the text after the first occurrence of parameter, up to the next semicolon or
        /// the end of the key, or empty when the prefix is absent. Example: in
        /// Skin:Basic;SkinElement:Button, Skin: is found at 0 and the semicolon at 10, so the
        /// result is Substring(5, 5), which is Basic.
        /// </summary>
        static string GetParameterFromKey(string key, string parameter) {
            int startIndex = key.IndexOf(parameter);
            if(startIndex == -1)
                return string.Empty;
            int endIndex = key.IndexOf(";", startIndex);
            if (endIndex != -1)
                return key.Substring(startIndex + parameter.Length, endIndex - startIndex - parameter.Length);
            return key.Substring(startIndex + parameter.Length);
        }
        /// <summary>
        /// An element key is the skin key with the element part appended, for example
        /// Skin:Basic;SkinElement:Button. It differs from the skin-only form Skin:Basic, so entries
        /// for a skin and for one of its elements are kept apart.
        /// </summary>
        public static string GetPropertyKey(this SkinElement skinElement) => GetPropertyKey(skinElement.Owner.ProductId, skinElement.ElementName);
        public static string GetPropertyKey(this Skin skin) => $"{SkinParameter}{skin.ProductId}";
        public static string GetPropertyKey(object productId, string elementName) => $"{SkinParameter}{productId};{SkinElementParameter}{elementName}";
        public static string GetPropertyKey(this SkinElement skinElement, string additionalKey) {
            // Only the part after the last arrow is kept; for example, Group→Colors→ForeColor
            // becomes ForeColor. Text without an arrow is kept whole.
            additionalKey = additionalKey.Split('→').Last();
            return $"{SkinParameter}{skinElement.Owner.ProductId};{SkinElementParameter}{skinElement.ElementName};{AdditionalKey}{additionalKey}";
        }
        public static string GetPropertyKey(this Skin skin, string additionalKey) {
            additionalKey = additionalKey.Split('→').Last();
            return $"{SkinParameter}{skin.ProductId};{AdditionalKey}{additionalKey}";
        }
        /// <summary>
        /// With takeOnlyOriginalName true, the AdditionalKey part is cut at its first Skin:, and an
        /// AdditionalKey part with no Skin: yields empty. Example: for Skin:A;AdditionalKey:Color
        /// the result is empty, or Color when takeOnlyOriginalName is false; for
        /// AdditionalKey:FooSkin:B it is Foo.
        /// </summary>
        public static string GetSkinAdditionalKey(this string key, bool takeOnlyOriginalName = true) {
            var additionalKey = GetParameterFromKey(key, AdditionalKey);
            if(string.IsNullOrEmpty(additionalKey))
                return additionalKey;
            if(takeOnlyOriginalName) {
                int index = additionalKey.IndexOf(SkinParameter);
                if(index == -1)
                    return string.Empty;
                return additionalKey.Substring(0, index);
            }
            return additionalKey;
        }
        /// <summary>
        /// Returns the text after SkinElement:, which in the keys built above is the element name.
        /// </summary>
        public static string GetSkinElementProductIdFromKey(this string key) => GetParameterFromKey(key, SkinElementParameter);
        /// <summary>
        /// Returns the text after Skin:, which in the keys built above is the skin's product id.
        /// </summary>
        public static string GetSkinProductIdFromKey(this string key) => GetParameterFromKey(key, SkinParameter);
    }
}
