/*
 * Wraps a DevExpress PropertyStore tied to storePath and restores the saved values as soon as the
 * service is constructed. Reads return the stored value or the default the caller passes in.
 * Writes through AddProperty are saved at once, while forms registered through AddForm are saved
 * only when Store is called.
 */
using DevExpress.Utils.Design;
using System;
using System.Windows.Forms;

namespace SkinEditor.Services {
    public class StorageService : IStorageService {
        public StorageService(string storePath) {
            PropertyStore = new PropertyStore(storePath);
            PropertyStore.Restore();
        }
        PropertyStore PropertyStore { get; set; }
        public void AddForm(Form form) {
            PropertyStore.AddForm(form);
        }

        /// <summary>
        /// Saves the whole store right after adding, so the value is kept even if Store is never
        /// called later.
        /// </summary>
        public void AddProperty(string property, object val) {
            PropertyStore.AddProperty(property, val);
            Store();
        }
        public void Restore() {
            PropertyStore.Restore();
        }

        public void RestoreForm(Form form) {
            PropertyStore.RestoreForm(form);
        }

        public int RestoreIntProperty(string property, int defaultValue) {
            return PropertyStore.RestoreIntProperty(property, defaultValue);
        }

        public object RestoreProperty(string property, object defaultValue) {
            return PropertyStore.RestoreProperty(property, defaultValue);
        }

        public object RestoreProperty(string property, Type propertyType, object defaultValue) {
            return PropertyStore.RestoreProperty(property, propertyType, defaultValue);
        }

        public void Store() {
            PropertyStore.Store();
        }
    }
}
