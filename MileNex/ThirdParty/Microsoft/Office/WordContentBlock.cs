/*
 * Holds one block of Word document content: its kind, display name, whether it is enabled, a Word
 * style and style name, two delegates that produce text, and data to pass along. Clone builds a
 * new block that keeps the same values, gives it its own copy of the data list, and shares the
 * Style object.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;
namespace MileNex.ThirdParty.Microsoft.Office
{
    public class WordContentBlock : ICloneable
    {
        public WordBlockType BlockType { get; set; }
        /// <summary>
        /// 設定該區段是否由使用者加入
        /// </summary>
        public bool IsAddedByUser { get; set; }

        /// <summary>
        /// 预览窗口區塊名
        /// </summary>
        public string DisplayName { get; set; }
        /// <summary>
        /// 是否被使用在列印時
        /// </summary>
        public bool Enabled { get; set; }
        public Style Style { get; set; }
        public string StyleName { get; set; }
        /// <summary>
        /// 行動作
        /// </summary>
        public Func<string> Output { get; set; }
        /// <summary>
        /// 行動作
        /// </summary>
        public Func<object, string> Output2 { get; set; }
        /// <summary>
        /// 要往後傳的資料
        /// </summary>
        public List<object> DataObjectCollection { get; set; }
        public string DataString { get; set; }

        public override string ToString()
        {
            // Falls back to the default type name when DisplayName is null, so a block always has
            // some text to show.
            return this.DisplayName ?? base.ToString();
        }

        /// <summary>
        /// 備份物件
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            var wordContentBlock = new MileNex.ThirdParty.Microsoft.Office.WordContentBlock();
            wordContentBlock.BlockType = this.BlockType;
            wordContentBlock.IsAddedByUser = this.IsAddedByUser;
            // Each null check avoids calling Clone on null, so a null member simply stays null in
            // the copy.
            if (this.DisplayName != null)
                wordContentBlock.DisplayName = (string)this.DisplayName.Clone();
            wordContentBlock.Enabled = this.Enabled;
            // Style is copied by reference, so the original and the clone point to the same Word
            // style object.
            wordContentBlock.Style = this.Style;
            if (this.StyleName != null)
                wordContentBlock.StyleName = (string)this.StyleName.Clone();
            if (this.Output != null)
                wordContentBlock.Output = (Func<string>)this.Output.Clone();
            if (this.Output2 != null)
                wordContentBlock.Output2 = (Func<object, string>)this.Output2.Clone();
            if(this.DataObjectCollection != null)
                wordContentBlock.DataObjectCollection = this.DataObjectCollection.ToList();
            if (this.DataString != null)
                wordContentBlock.DataString = (string)this.DataString.Clone();
            return wordContentBlock;
        }
    }
}
