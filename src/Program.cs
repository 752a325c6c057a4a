namespace IME_PracticeTest3
{
    static class Program
    {
        #region 主要進入點
        /// <summary>
        /// 應用程式的主要進入點，輸出指定的文章
        /// </summary>
        /// <param name="args">args[0] 文章檔案路徑</param>
        static void Main(string[] args)
        {
            new PrintArticle(args[0]).Print();          // 讀取並輸出文章
        }
        #endregion
    }
}
