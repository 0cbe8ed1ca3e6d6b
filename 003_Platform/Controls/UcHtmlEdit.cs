/*
 * Rich-text editor built on WebBrowser. Load navigates to about:blank; when that document
 * completes, the body is made contentEditable and filled with the HTML held in mHtml. Until then
 * the Html property reads and writes only mHtml, and afterwards it uses the live body. Each
 * editing command checks GetBody first, which returns null before loading finishes, so early calls
 * do nothing or return an empty string.
 */
using System.Windows.Forms;

namespace Selvetix.TreedNote.WinPc.WinUI.Controls
{
    /// <summary>
    /// 笔记内容编辑器(网页编辑模式)
    /// </summary>
    public class UcHtmlEdit : WebBrowser
    {
        /// <summary>
        /// 编辑页面未载入时的内容
        /// </summary>
        private string mHtml = "";

        /// <summary>
        /// 编辑页面已载入
        /// </summary>
        private bool mIsLoaded = false;

        /// <summary>
        /// 内容
        /// </summary>
        public string Html
        {
            get
            {
                HtmlElement body = GetBody();
                if (body == null)
                {
                    // Before loading, a read returns the last value set.
                    return mHtml;
                }
                // A null InnerHtml is returned as an empty string.
                return body.InnerHtml ?? "";
            }
            set
            {
                // Kept even after loading, so the value survives if the body is unavailable.
                mHtml = value;
                HtmlElement body = GetBody();
                if (body != null)
                {
                    body.InnerHtml = value;
                }
            }
        }

        /// <summary>
        /// 载入编辑页面
        /// </summary>
        public void Load()
        {
            this.Navigate("about:blank");
        }

        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            base.OnDocumentCompleted(e);
            // Runs once. Later DocumentCompleted events do not reinitialise the body.
            if (mIsLoaded || this.Document == null || this.Document.Body == null)
                return;

            //设为编辑模式，放入内容
            this.Document.Body.SetAttribute("contentEditable", "true");
            // Applies whatever was set through Html before the page was ready.
            this.Document.Body.InnerHtml = mHtml;
            mIsLoaded = true;
        }

        /// <summary>
        /// 编辑页面已载入但取不到内容
        /// </summary>
        /// <returns></returns>
        public bool HasBodyError()
        {
            // True only when loading has finished but the document or its body cannot be reached.
            return mIsLoaded && GetBody() == null;
        }

        /// <summary>
        /// 重新显示内容(附件下载后)
        /// </summary>
        public override void Refresh()
        {
            // Reads the body markup and assigns it back, which writes the same markup to the
            // body's InnerHtml again.
            this.Html = this.Html;
        }

        public void SetFocus()
        {
            HtmlElement body = GetBody();
            if (body != null)
            {
                body.Focus();
            }
        }

        /// <summary>
        /// 选中的内容
        /// </summary>
        /// <returns></returns>
        public string GetSelectHtml()
        {
            if (GetBody() == null)
            {
                return "";
            }
            // Runs script inside the page. The result is null when the script returns something
            // other than a string.
            return this.Document.InvokeScript("eval", new object[] { "document.selection.createRange().htmlText" }) as string;
        }

        public void Cut()
        {
            ExecCommand("Cut");
        }

        public void Copy()
        {
            ExecCommand("Copy");
        }

        public void SelectAll()
        {
            ExecCommand("SelectAll");
        }

        public void Paste()
        {
            ExecCommand("Paste");
        }

        /// <summary>
        /// 以纯文本粘贴
        /// </summary>
        /// <param name="text"></param>
        public void PasteText(string text)
        {
            if (GetBody() == null)
                return;

            // Replaces the system clipboard contents with the text, then inserts it through the
            // editor's Paste command.
            Clipboard.SetText(text);
            ExecCommand("Paste");
        }

        private void ExecCommand(string command)
        {
            if (GetBody() != null)
            {
                // Calls the document's execCommand with no UI and no value argument.
                this.Document.ExecCommand(command, false, null);
            }
        }

        private HtmlElement GetBody()
        {
            // mIsLoaded is checked so the body is not used before OnDocumentCompleted has made it
            // editable.
            if (!mIsLoaded || this.Document == null)
            {
                return null;
            }
            return this.Document.Body;
        }
    }
}
