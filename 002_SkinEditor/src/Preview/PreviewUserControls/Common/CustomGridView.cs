/*
 * Extends the DevExpress grid view so it can act as a filter parameter owner, exposing a parameter
 * list and reporting that parameters can be added.
 */
using DevExpress.XtraEditors.Filtering;
using System;
using System.Collections.Generic;

namespace SkinEditor.Preview.PreviewUserControls.Common {
    public class CustomGridView : DevExpress.XtraGrid.Views.Grid.GridView, IFilterParametersOwner {
        List<IFilterParameter> parameters;
        public IList<IFilterParameter> Parameters {
            get {
                // The list is created on first read, so every later call returns the same list
                // instance.
                if(parameters == null)
                    parameters = new List<IFilterParameter>();
                return parameters;
            }
        }
        public bool CanAddParameters {
            get { return true; }
        }

        public void AddParameter(string name, Type type) {
        }
    }
}
