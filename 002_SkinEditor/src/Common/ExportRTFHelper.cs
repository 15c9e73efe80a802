/*
 * Builds the rich-text messages shown after a skin export. Each public method picks one of four
 * RTF templates (assembly or resource export, with C# or VB sample code) and fills its
 * angle-bracket placeholders by plain string replacement. The templates carry their own font and
 * color tables, so each returned string is RTF markup rather than plain text. Resource methods
 * take a skin name and an output folder, while assembly methods read the class name, namespace and
 * file name from SkinAssemblyBuilderArgs. No state is shared between calls, so the methods can be
 * called in any order.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace SkinEditor.Common {
    public static class ExportRTFHelper {
        const string crlf = "\r\n";
        #region TemplatesText
        /// <summary>
        /// Braces inside the sample code are written as \{ and \} because bare braces open and
        /// close RTF groups. \cfN picks entry N of the color table: here \cf4 wraps keywords such
        /// as static and typeof, and \cf3 wraps type names such as Assembly and SkinManager.
        /// </summary>
        const string TemplateAssemblyTextCS = @"{\rtf\ansi{\fonttbl{\f0 Consolas;}}
{\colortbl;\red0\green0\blue0;\red0\green128\blue0;\red43\green145\blue175;\red0\green0\blue255;}
\f0 \fs19 \cf1 \cb0 \highlight0 Assembly generated!\par 
File: <Asm>\par 
\par 
    \cf2 //Recommended code for runtime skin initialization.  \cf1 \par 
    [\cf3 STAThread\cf1 ]\par 
    \cf4 static\cf1  \cf4 void\cf1  Main() \{\par 
        \cf2 // If your custom skin is derived from a template skin that resides in the BonusSkins library, ensure that you register the template skin first using the BonusSkins.Register method.  \cf1 \par 
        \cf2 // DevExpress.UserSkins.BonusSkins.Register();  \cf1 \par 
        \cf3 Assembly\cf1  asm = \cf4 typeof\cf1 (<ExtraNamespace>.\cf3 <ClassName>\cf1 ).Assembly;\par 
        DevExpress.Skins.\cf3 SkinManager\cf1 .Default.RegisterAssembly(asm);\par 
        \cf2 // Splash screens and wait forms created with the help of the SplashScreenManager component run in a separate thread.  \cf1 \par 
        \cf2 // Information on custom skins registered in the main thread is not available in the splash screen thread  \cf1 \par 
        \cf2 // until you call the SplashScreenManager.RegisterUserSkins method.  \cf1 \par 
        \cf2 // To provide information on custom skins to the splash screen thread, uncomment the following line. \cf1 \par 
        \cf2 //SplashScreenManager.RegisterUserSkins(asm);  \cf1 \par 
        \cf3 Application\cf1 .Run(\cf4 new\cf1  \cf3 Form1\cf1 ());\par 
    \}\par 
\par 
";
        /// <summary>
        /// This color table orders its entries differently from the C# template: here \cf3 marks
        /// keywords and \cf4 marks type names. A \cf tag copied between the two templates therefore
        /// changes its color.
        /// </summary>
        const string TemplateAssemblyTextVB = @"{\rtf1\ansi\ansicpg1251\deff0\nouicompat\deflang1049\deflangfe1033{\fonttbl{\f0\fnil Consolas;}{\f1\fnil\fcharset0 Calibri;}}
{\colortbl ;\red0\green0\blue0;\red0\green128\blue0;\red0\green0\blue255;\red43\green145\blue175;}
{\*\generator Riched20 10.0.17763}{\*\mmathPr\mdispDef1\mwrapIndent1440 }\viewkind4\uc1 
\pard\cf1\f0\fs19 Assembly generated!\par
File: <Asm>\par
   \par
\cf2'Recommended code for runtime skin initialization.  \cf1\par
\cf3 Partial\cf1  \cf3 Public\cf1  \cf3 Class\cf1  \cf4 Form1\cf1\par
    \cf3 Shared\cf1  \cf3 Sub\cf1  \cf3 New\cf1 ()\par
        \cf3 Dim\cf1  asm \cf3 As\cf1  Reflection.Assembly = \cf3 GetType\cf1 (<ExtraNamespace>.\cf4 <ClassName>\cf1).Assembly\par
        \cf2 'If your custom skin is derived from a template skin that resides in the BonusSkins library, ensure that you register the template skin first using the BonusSkins.Register method.  \cf1\par
        \cf2 'DevExpress.UserSkins.BonusSkins.Register()  \cf1\par
        DevExpress.Skins.\cf4 SkinManager\cf1.Default.RegisterAssembly(asm)\par
        \cf2 'Splash screens and wait forms created with the help of the SplashScreenManager component run in a separate thread.  \cf1\par
        \cf2 'Information on custom skins registered in the main thread is not available in the splash screen thread  \cf1\par
        \cf2 'until you call the SplashScreenManager.RegisterUserSkins method.  \cf1\par
        \cf2 'To provide information on custom skins to the splash screen thread, uncomment the following line. \cf1\par
        \cf2 'DevExpress.XtraSplashScreen.SplashScreenManager.RegisterUserSkins(asm)\cf1\par
    \cf3 End\cf1  \cf3 Sub\cf1\par
    \cf3 Public\cf1  \cf3 Sub\cf1  \cf3 New\cf1 ()\par
        InitializeComponent()\par
    \cf3 End\cf1  \cf3 Sub\cf1\par
\cf3 End\cf1  \cf3 Class\cf1\par
\par
";
        /// <summary>
        /// Inside this verbatim string \\ stays two characters, which RTF renders as one backslash
        /// between folder and file name. Doubled quotes become single quotes, so the sample shows
        /// "&lt;Name&gt;" as a string literal. &lt;Name&gt; occurs several times, and every
        /// occurrence is replaced.
        /// </summary>
        const string TemplateResourcesTextCS = @"{\rtf\ansi{\fonttbl{\f0 Consolas;}}
{\colortbl;\red0\green128\blue0;\red0\green0\blue0;\red43\green145\blue175;\red0\green0\blue255;\red163\green21\blue21;}
\f0 \fs19 \cf2 \cb0 \highlight0 Resources generated!\cf2 \par 
\cf2 Files: <FullPathName>\\<Name>.blob\cf2 \par 
\cf2        <FullPathName>\\<Name>.skin.xml\cf2 \par 
\par 
    \cf1 //Recommended code for runtime skin initialization.  \cf2 \par 
    [\cf3 STAThread\cf2 ]\par 
    \cf4 static\cf2  \cf4 void\cf2  Main() \{\par 
        \cf1 //Each project skin has been exported as a pair of .BLOB and .XML files. Include these files in your project and change their build actions to ""Embedded Resource"". The code sample below illustrates how to apply the ""<Name>"" skin whose resource files are stored in the WindowsFormsApp.Resources folder.\cf2 \par 
        \cf3 ApplicationSettingsHelper\cf2.LoadSettings(() => \{\par 
            \cf4 var\cf2  skinCreator = \cf4 new\cf2  \cf3 SkinBlobXmlCreator\cf2 (\cf5 ""<Name>""\cf2 , \cf5 ""WindowsFormsApp.Resources""\cf2 , \cf4 typeof\cf2 (\cf3 Program\cf2 ).Assembly, \cf4 null\cf2 );\par 
            \cf3 SkinManager\cf2 .Default.RegisterSkin(skinCreator);\par 
        \});\par 
        DevExpress.LookAndFeel.\cf3 UserLookAndFeel\cf2 .Default.SetSkinStyle(\cf5 ""<Name>""\cf2 );\par 
\par 
        \cf3 Application\cf2 .Run(\cf4 new\cf2  \cf3 Form1\cf2 ());\par 
    \}\par ";
        /// <summary>
        /// VB counterpart of the resources text with the same two placeholders; it uses the VB
        /// color ordering, with \cf3 for keywords, \cf4 for types and \cf5 for string literals.
        /// </summary>
        const string TemplateResourcesTextVB = @"{\rtf1\ansi\ansicpg1251\deff0\nouicompat\deflang1049\deflangfe1033{\fonttbl{\f0\fnil Consolas;}{\f1\fnil\fcharset0 Calibri;}}
{\colortbl ;\red0\green0\blue0;\red0\green128\blue0;\red0\green0\blue255;\red43\green145\blue175;\red163\green21\blue21;}
{\*\generator Riched20 10.0.17763}{\*\mmathPr\mdispDef1\mwrapIndent1440 }\viewkind4\uc1 
\pard\cf1\f0\fs19 Resources generated!\par
Files: <FullPathName>\\<Name>.blob\par
       <FullPathName>\\<Name>.skin.xml\par
\par
\cf2 'Recommended code for runtime skin initialization.  \cf1\par
\cf3 Partial\cf1  \cf3 Public\cf1  \cf3 Class\cf1  \cf4 Form1\cf1\par
    \cf3 Shared\cf1  \cf3 Sub\cf1  \cf3 New\cf1 ()\par
        \cf2 'Each project skin has been exported as a pair of .BLOB and .XML files. Include these files in your project and change their build actions to ""Embedded Resource"". The code sample below illustrates how to apply the ""<Name>"" skin whose resource files are stored in the WindowsFormsApp.Resources folder\cf1\par
        DevExpress.LookAndFeel.Design.\cf4 ApplicationSettingsHelper\cf1.LoadSettings(\par
            \cf3 Sub\cf1 ()\par
                \cf3 Dim\cf1  skinCreator = \cf3 New\cf1  DevExpress.Skins.Info.\cf4 SkinBlobXmlCreator\cf1(\cf5 ""<Name>""\cf1 , \cf5 ""WindowsFormsApp""\cf1 , \cf3 GetType\cf1 (\cf4 Form1\cf1).Assembly, \cf3 Nothing\cf1 )\par
                DevExpress.Skins.\cf4 SkinManager\cf1 .Default.RegisterSkin(skinCreator)\par
            \cf3 End\cf1  \cf3 Sub\cf1 )\par
        DevExpress.LookAndFeel.\cf4 UserLookAndFeel\cf1.Default.SetSkinStyle(\cf5 ""<Name>""\cf1 )\par
    \cf3 End\cf1  \cf3 Sub\cf1\par
    \cf3 Public\cf1  \cf3 Sub\cf1  \cf3 New\cf1 ()\par
        InitializeComponent()\par
    \cf3 End\cf1  \cf3 Sub\cf1\par

\pard\sa200\sl276\slmult1\cf3 End\cf1  \cf3 Class\cf0\f1\fs22\lang9\par
}";
        #endregion

        /// <summary>
        /// Backslashes in the folder path are doubled first because RTF reads a backslash as the
        /// start of a control word. For example, C:\Skins becomes C:\\Skins in the markup and
        /// displays as C:\Skins. A null fullPath throws at that first Replace, while a null name
        /// makes String.Replace delete the &lt;Name&gt; placeholders.
        /// </summary>
        public static string GenerateResourceTextCS(string name, string fullPath) {
            string str = TemplateResourcesTextCS;
            fullPath = fullPath.Replace(@"\", @"\\");
            str = str.Replace("<Name>", name);
            str = str.Replace("<FullPathName>", fullPath);
            return str;
        }
        /// <summary>
        /// Same steps and path escaping as GenerateResourceTextCS, applied to the VB template.
        /// </summary>
        public static string GenerateResourceTextVB(string name, string fullPath) {
            string str = TemplateResourcesTextVB;
            fullPath = fullPath.Replace(@"\", @"\\");
            str = str.Replace("<Name>", name);
            str = str.Replace("<FullPathName>", fullPath);
            return str;
        }
        /// <summary>
        /// Each Replace swaps every occurrence of its placeholder. The order of the three calls
        /// therefore does not change the result, as long as no argument value itself contains
        /// another placeholder.
        /// </summary>
        public static string GenerateAssemblyTextCS(SkinAssemblyBuilderArgs args) {
            string str = TemplateAssemblyTextCS;
            str = str.Replace("<ClassName>", args.ClassName);
            str = str.Replace("<ExtraNamespace>", args.Namespace);
            str = str.Replace("<Asm>", args.AsmFileName);
            return str;
        }
        /// <summary>
        /// VB counterpart of GenerateAssemblyTextCS. The template uses GetType(...) where the C#
        /// one uses typeof(...), and it takes the same three placeholders.
        /// </summary>
        public static string GenerateAssemblyTextVB(SkinAssemblyBuilderArgs args) {
            string str = TemplateAssemblyTextVB;
            str = str.Replace("<ClassName>", args.ClassName);
            str = str.Replace("<ExtraNamespace>", args.Namespace);
            str = str.Replace("<Asm>", args.AsmFileName);
            return str;
        }
    }
}
