using System.IO;

namespace lib.util
{
    public class DummyGenerator
    {
        /// <summary>
        /// An empty file in a_dir that stands for the a_index-th attachment of mail a_id.
        /// </summary>
        public static void generateFile(string a_id, int a_index, string a_dir)
        {
            Directory.CreateDirectory(a_dir);
            File.WriteAllText(Path.Combine(a_dir, a_id + "_" + a_index), "");
        }
    }
}
