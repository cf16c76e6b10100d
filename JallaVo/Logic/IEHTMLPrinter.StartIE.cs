using SHDocVw;

namespace JallaVo.Logic {
    public partial class IEHTMLPrinter {
        /// <summary>
        /// Starts a hidden, silent browser for the job and listens to its navigation and print
        /// events; the loaded page becomes _HtmlDoc2.
        /// </summary>
        private void StartIE() {
            this.KillIE();
            this.m_IE = new InternetExplorer();
            this.m_IE.Visible = false;
            this.m_IE.Silent = true;
            this.m_IE.NavigateComplete2 += this.m_IE_DocumentLoaded;
            this.m_IE.NavigateComplete2 += this.m_IE_NavigateComplete2;
            this.m_IE.PrintTemplateTeardown += this.m_IE_PrintTemplateTeardown;
        }

        private void m_IE_DocumentLoaded(object pDisp, ref object URL) {
            this._HtmlDoc2 = this.m_IE.Document;
        }
    }
}
