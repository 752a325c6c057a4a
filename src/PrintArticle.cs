/*
 * Loads a text file line by line as sections, then lays them out once in the constructor:
 * full-width spaces become half-width spaces, empty lines are dropped, and each section is cut
 * into pieces of at most 36 characters. The pieces are read back through getSentenceNumber and
 * getSentence. Print writes both lists to the console.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

namespace IME_PracticeTest3
{
    class PrintArticle
    {
        #region 常數
        /// <summary>
        /// Piece width in UTF-16 chars; ToSentences and SplitLength both use it, so the cut points
        /// and the piece count change together.
        /// </summary>
        const int intSplitLength = 36;                  // 分割句子長度，（一行輸出字數）
        #endregion

        #region 本類別成員
        /// <summary>
        /// Holds the file's lines, edited in place by the layout steps; Print shows them after
        /// cleanup, not as read.
        /// </summary>
        List<string> listSections = new List<string>(); // 分段 List<>
        /// <summary>
        /// Filled only once, by the constructor; later calls just read it.
        /// </summary>
        List<string> listSentences = new List<string>();            // 分句 List<>
        #endregion

        #region 建構元
        /// <summary>
        /// 建構元，讀取檔案，排版設定
        /// </summary>
        public PrintArticle(string path)
        {
            // Text is decoded with Encoding.Default, so which bytes map to which characters
            // depends on the runtime's default encoding.
            StreamReader sr = new StreamReader(path, System.Text.Encoding.Default);  // 改開檔預設 Big5 編碼，（不過簡體讀入也是問題）
            while (sr.Peek() >= 0)                      // 只要還讀的到就持續
            {
                listSections.Add(sr.ReadLine());        // 讀入每行並置入 listSections
            }
            // Layout runs only after every line has been read, because each step works on the
            // whole list.
            TypeSet();                                  // 排版
            sr.Close();                                 // 關閉資料流
        }
        #endregion

        #region 公開屬性 getSentenceNumber
        /// <summary>
        /// getSentenceNumber 取得文章句子總數
        /// </summary>
        public int getSentenceNumber
        {
            get {return listSentences.Count; }
        }
        #endregion

        #region 公開方法 getSentence
        /// <summary>
        /// getSentence 取得指定的句子
        /// </summary>
        /// <param name="index">句子索引</param>
        public string getSentence(int index)
        {
            // Index must be in 0 to getSentenceNumber - 1; otherwise the List indexer throws
            // ArgumentOutOfRangeException.
            return listSentences[index];
        }
        #endregion

        #region 公開方法 Print
        /// <summary>
        /// Print 輸出分段過後的文章
        /// </summary>
        public void Print()
        {
            listSections.ForEach(Console.WriteLine);    // 輸出分段的文章
            Console.WriteLine();                        // 空一行
            listSentences.ForEach(Console.WriteLine);   // 輸出分行的文章
        }
        #endregion

        #region 文章排版
        /// <summary>
        /// TypeSet 排版
        /// </summary>
        private void TypeSet()
        {
            // 排版流程

            ReplaceFullToHalf();                        // 1. 清除全型空白字元
            // Must come before ToSentences: an empty section gives SplitLength 0, and
            // Substring(-36) would throw.
            SimpleLine();                               // 2. 刪除空白行
            ToSentences();                              // 3. 轉換句子
        }
        #endregion

        #region 清除文章裡的全型空白字元
        /// <summary>
        /// ReplaceFullToHalf 換半型
        /// </summary>
        private void ReplaceFullToHalf()
        {
            for (int i = 0; i < listSections.Count; i++)
            {
                listSections[i] = listSections[i].Replace("\u3000", " ");  // 0x3000 全型空白替換為 0x0020 半形空白
            }
        }
        #endregion

        #region 刪除空白行
        /// <summary>
        /// SimpleLine 刪除空白行
        /// </summary>
        private void SimpleLine()
        {
            listSections.RemoveAll(isBlankSection);     // 刪除判定為空白的段落            
        }
        #endregion

        #region 轉換成等長句子
        /// <summary>
        /// ToSentences 轉換成等長句子
        /// </summary>
        private void ToSentences()
        {
            int intWordCount, intSplitCount;                                            // 字數count（宣告在這也是為方便監看），分行數

            foreach (string strSection in listSections)                                 // 重覆判斷段落
            {
                intWordCount = strSection.Length;                                       // 段落字數
                // Example: an 80-char section gives 3 pieces, namely 0–35, 36–71 and an 8-char
                // remainder 72–79.
                intSplitCount = SplitLength(intWordCount);                              // 段落分行數
                for (int i = 0; i < intSplitCount - 1; i++)                             // 除了最後一行都為分割長度
                {
                    listSentences.Add( strSection.Substring(i * intSplitLength, intSplitLength));
                }
                // The last piece takes whatever is left, so it can be shorter than 36 chars. For a
                // 72-char section it is the full second piece, Substring(36).
                listSentences.Add(strSection.Substring((intSplitCount - 1) * intSplitLength));
                                                                                        // 最後剩餘字串，長度為 字數 - 已算分行長度
            }        
        }
        #endregion

        #region 取得空白行
        /// <summary>
        /// isBlankSection 判斷是否為空白行
        /// </summary>
        /// <param name="s">指定判別的段落</param>
        static bool isBlankSection(string s)
        {
            // Only the exact empty string counts as blank. A line of spaces, including converted
            // full-width ones, is kept and becomes a piece of spaces.
            if (s == "")
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 自動判別分行
        /// <summary>
        /// SplitLength 自動判別分行
        /// </summary>
        /// <param name="wordcount">段落字數</param>
        private int SplitLength(int wordcount)
        {
            // Exact multiples take no extra piece, so no empty trailing piece is produced; for
            // example, 72 chars gives 2 pieces, not 3.
            if (wordcount % intSplitLength == 0)        // 字數數 ≡ 0 Mod 分割長度
            {
                return wordcount / intSplitLength;      // 段落分行
            }
            return wordcount / intSplitLength + 1;      // 段落分行 + 1 行安排剩餘的句子
        }
        #endregion
    }
}
