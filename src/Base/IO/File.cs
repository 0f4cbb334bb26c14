namespace Base.IO
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public static class File
    {
        /// <summary>
        /// 文件是否存在
        /// </summary>
        public static bool isexist(string path)
        {
            return System.IO.File.Exists(path);
        }
    }
}
