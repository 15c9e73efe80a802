/*
 * Generates an RTF code snippet showing how to fetch and customize one skin element, in either C#
 * or Visual Basic. The element and product names are fixed at construction and substituted into
 * the template for the current language. Changing CodeSnippetLang rebuilds the text in the same
 * RichText instance and then explicitly notifies bindings, since the property reference itself
 * never changes.
 */
using System;
using System.Text;
using DevExpress.Mvvm.POCO;

namespace SkinEditor.ViewModel {
    public class ElementAccessCodeViewModel {
        string elementName;
        string productId;
        /// <summary>
        /// Both templates carry the literal placeholders &lt;Element&gt; and &lt;Product&gt;, which
        /// GetCode swaps for the constructor arguments.
        /// </summary>
        readonly string templateCS = @"{\rtf\ansi{\fonttbl{\f0 Consolas;}}{\colortbl;\red0\green128\blue0;\red0\green0\blue0;\red43\green145\blue175;\red163\green21\blue21;}\f0 \fs19 \cf1 \cb0 \highlight0 //Recommended skin element access code\cf2 \par \cf3 SkinElement\cf2  element = \cf3 SkinManager\cf2 .GetSkinElement(\cf3 SkinProductId\cf2 .<Product>, DevExpress.LookAndFeel.\cf3 UserLookAndFeel\cf2 .Default, \cf4 ""<Element>""\cf2 );\par \cf1 /*\par The code that customizes the skin element\par */\cf2 \par \cf1 //To redraw controls according to the customized skin element, call this static method\cf2 \par \cf3 LookAndFeelHelper\cf2 .ForceDefaultLookAndFeelChanged();}";
        readonly string templateVB = @"{\rtf\ansi{\fonttbl{\f0 Consolas;}}{\colortbl;\red0\green128\blue0;\red0\green0\blue0;\red0\green0\blue255;\red43\green145\blue175;\red163\green21\blue21;}\f0 \fs19 \cf1 \cb0 \highlight0 'Recommended skin element access code\cf2 \par \cf3 Dim\cf2  element \cf3 As\cf2  \cf4 SkinElement\cf2  = \cf4 SkinManager\cf2 .GetSkinElement(\cf4 SkinProductId\cf2 .<Product>, DevExpress.LookAndFeel.\cf4 UserLookAndFeel\cf2 .Default, \cf5 ""<Element>""\cf2 )\par \cf1 '\cf2 \par \cf1 'The code that customizes the skin element\cf2 \par \cf1 '\cf2 \par \cf1 'To redraw controls according to the customized skin element, call this static method\cf2 \par \cf4 LookAndFeelHelper\cf2 .ForceDefaultLookAndFeelChanged()}";
        public ElementAccessCodeViewModel(string elementName, string productId) {
            this.elementName = elementName;
            this.productId = productId;
            // SnippetText must exist before CodeSnippetLang is assigned, because a language-change
            // callback writes into SnippetText.
            this.SnippetText = new RichText();
            this.CodeSnippetLang = CodeSnippetLang.CSharp;
            // Filled explicitly so the snippet is populated even if assigning the initial language
            // raised no change callback.
            this.SnippetText.RtfText = GetCode();
        }
        protected void OnCodeSnippetLangChanged() {
            this.SnippetText.RtfText = GetCode();
            // Only RtfText on the existing object changed, so without this raise the bound view
            // would keep showing the old snippet.
            this.RaisePropertyChanged(x => x.SnippetText);
        }
        string GetCode() {
            StringBuilder code;
            // Any language other than CSharp falls through to the Visual Basic template.
            if(CodeSnippetLang == CodeSnippetLang.CSharp) {
                code = new StringBuilder(templateCS);
            }
            else {
                code = new StringBuilder(templateVB);
            }
            // Replace substitutes every occurrence, and the names are inserted verbatim into the
            // RTF.
            code.Replace("<Element>", elementName);
            code.Replace("<Product>", productId);
            return code.ToString();
        }
        public virtual RichText SnippetText { get; set; }
        public virtual CodeSnippetLang CodeSnippetLang { get; set; }
    }
}
