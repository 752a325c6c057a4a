/*
 * xUnit tests for PrintArticle. Each test writes a temporary article file and loads it by path.
 * Most tests then read the sentences back through getSentenceNumber and getSentence, while one
 * runs the program's entry point with Console.Out redirected. Together they pin the layout rules:
 * empty lines are dropped, full-width spaces become ASCII spaces, and sections are cut into
 * 36-character sentences.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace IME_PracticeTest3
{
    public class PrintArticleTests
    {
        #region 測試輔助
        /// <summary>
        /// Write 寫入含 BOM 的 UTF-8 暫存文章檔，傳回路徑
        /// </summary>
        static string Write(params string[] lines)
        {
            string path = Path.GetTempFileName();
            // Lines are joined by "\n" with no trailing newline, so the last line ends at end of
            // file.
            File.WriteAllText(path, string.Join("\n", lines), Encoding.UTF8);
            return path;
        }

        /// <summary>
        /// Sentences 依序取得全部句子
        /// </summary>
        static List<string> Sentences(params string[] lines)
        {
            PrintArticle article = new PrintArticle(Write(lines));
            List<string> list = new List<string>();
            // getSentenceNumber bounds the loop, so every index passed stays inside the range
            // getSentence accepts.
            for (int i = 0; i < article.getSentenceNumber; i++)
            {
                list.Add(article.getSentence(i));
            }
            return list;
        }
        #endregion

        #region 工作：啟動輸出文章
        /// <summary>
        /// Main 輸出分段、空行、再輸出句子
        /// </summary>
        [Fact]
        public void MainPrintsSectionsEmptyLineThenSentences()
        {
            string path = Write(new string('a', 40), "", "甲　乙");
            StringWriter output = new StringWriter();
            TextWriter original = Console.Out;
            Console.SetOut(output);
            try
            {
                // The string array is wrapped in an object array so Invoke passes it as the single
                // args parameter.
                typeof(PrintArticle).Assembly.EntryPoint.Invoke(null, new object[] { new[] { path } });
            }
            finally
            {
                // This is restored in finally so that a throwing Main does not leave later tests
                // writing into the captured buffer.
                Console.SetOut(original);
            }
            // The 40-character line prints whole as a section and then as sentences 36 + 4. The
            // empty line is dropped, and each output line ends with a newline.
            string[] expected = { new string('a', 40), "甲 乙", "", new string('a', 36), "aaaa", "甲 乙", "" };
            Assert.Equal(string.Join(Environment.NewLine, expected), output.ToString());
        }
        #endregion

        #region 工作：逐句取得
        /// <summary>
        /// 呼叫端依檔案順序逐句取得句子
        /// </summary>
        [Fact]
        public void CallerStepsThroughSentencesInFileOrder()
        {
            // Cycling digits make each piece distinct: 80 = 36 + 36 + 8.
            string line = string.Concat(Enumerable.Range(0, 80).Select(i => (char)('0' + i % 10)));
            Assert.Equal(new[] { line.Substring(0, 36), line.Substring(36, 36), line.Substring(72), "甲 乙" },
                         Sentences(line, "", "甲　乙"));
        }
        #endregion

        #region 排版規則
        /// <summary>
        /// 段落切成 36 字一句，剩餘字串為最後一句
        /// </summary>
        [Theory]
        [InlineData(72, new[] { 36, 36 })]
        [InlineData(73, new[] { 36, 36, 1 })]
        public void SectionIsCutInto36CharacterPiecesWithRestLast(int length, int[] lengths)
        {
            // A length of 72 yields exactly two pieces, with no empty third one.
            Assert.Equal(lengths, Sentences(new string('x', length)).Select(s => s.Length));
        }

        /// <summary>
        /// 只刪除空字串行，空白行（含全型空白）保留為句子
        /// </summary>
        [Fact]
        public void OnlyEmptyLineIsDropped()
        {
            Assert.Equal(new[] { "  ", " " }, Sentences("", "  ", "　", ""));
        }

        /// <summary>
        /// 索引超出 0 到 getSentenceNumber - 1 時擲出例外
        /// </summary>
        [Theory]
        [InlineData(-1)]
        [InlineData(1)]
        public void IndexOutsideRangeThrows(int index)
        {
            PrintArticle article = new PrintArticle(Write("甲"));
            Assert.Throws<ArgumentOutOfRangeException>(() => article.getSentence(index));
        }
        #endregion
    }
}
