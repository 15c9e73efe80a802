// Stand-in for the DevExpress control library (DevExpress.DataAccess), written from this program's calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.DashboardCommon;
using DevExpress.DataAccess;
using DevExpress.XtraEditors;

namespace DevExpress.DataAccess {
	public enum DocumentLoadingBehavior { Prompt, LoadSafely, LoadAsIs }
}
