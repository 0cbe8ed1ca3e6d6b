using iTextSharp.text;

namespace Selvetix.TreedNote.WinPc.WinUI.Notes
{
    /// <summary>
    /// 导出pdf所用字体
    /// 中文标题、正文都用文泉驿微米黑(fonts-wqy-microhei)
    /// </summary>
    public sealed class UnicodeFontFactory : IFontProvider
    {
        private const string FONT_PATH = "/usr/share/fonts/truetype/wqy/wqy-microhei.ttc";

        /// <summary>
        /// 返回字体文件路径，不论html中指定何种字体
        /// </summary>
        /// <param name="fontname"></param>
        /// <returns></returns>
        public string GetFontPath(string fontname)
        {
            // fontname is ignored. Every font request gets this one file, so all text, Chinese
            // included, uses it.
            return FONT_PATH;
        }
    }
}
