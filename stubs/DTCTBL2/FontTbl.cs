// Stand-in for the vendor's font-table library DTCTBL2 (no DLL of it is available here).
// Its real table format is unknown; this stand-in reads a plain text format of its own:
//
//   DTCTBL2 FONTTABLE                      <- header line
//   # comment                              <- blank lines and lines starting with '#' are skipped
//   A,<id>,<name>,<J font no>,<E font no>,<N font no>    <- preset (組み合わせ)
//   J,<id>,<name>,<Windows font [b|i|u...]>              <- 和文
//   E,<id>,<name>,<Windows font [b|i|u...]>              <- 欧文
//   N,<id>,<name>,<Windows font [b|i|u...]>              <- 数字
//
// LoadTable returns 0 (ok), -1 (no file name), -2 (no encoding), -3 (open error),
// -4 (bad header), -5 (bad character kind), -6 (wrong field count), -99 (other).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DTCTBL2
{
    public class FontTbl
    {
        public const string HEADER = "DTCTBL2 FONTTABLE";

        public struct tFontTbl
        {
            public long lID;
            public string sName;
            public string sWinFont;
            public long lJFontNo;
            public long lEFontNo;
            public long lNFontNo;
        }

        public tFontTbl[] gtFontTblA = new tFontTbl[0];
        public tFontTbl[] gtFontTblJ = new tFontTbl[0];
        public tFontTbl[] gtFontTblE = new tFontTbl[0];
        public tFontTbl[] gtFontTblN = new tFontTbl[0];

        public FontTbl()
        {
        }

        public int LoadTable(string fileName, ref Encoding encoding)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return -1;
            }
            if (encoding == null)
            {
                return -2;
            }
            string[] lines;
            try
            {
                lines = File.ReadAllLines(fileName, encoding);
            }
            catch (Exception)
            {
                return -3;
            }
            if (lines.Length == 0 || lines[0].Trim().TrimStart('\uFEFF') != HEADER)
            {
                return -4;
            }
            List<tFontTbl> a = new List<tFontTbl>(), j = new List<tFontTbl>(), e = new List<tFontTbl>(), n = new List<tFontTbl>();
            for (int i = 1; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] f = line.Split(',');
                string kind = f[0].Trim();
                if (kind != "A" && kind != "J" && kind != "E" && kind != "N")
                {
                    return -5;
                }
                if (f.Length != (kind == "A" ? 6 : 4))
                {
                    return -6;
                }
                tFontTbl t = new tFontTbl();
                t.sName = f[2].Trim();
                t.sWinFont = "";
                try
                {
                    t.lID = long.Parse(f[1].Trim());
                    if (kind == "A")
                    {
                        t.lJFontNo = long.Parse(f[3].Trim());
                        t.lEFontNo = long.Parse(f[4].Trim());
                        t.lNFontNo = long.Parse(f[5].Trim());
                    }
                    else
                    {
                        t.sWinFont = f[3].Trim();
                    }
                }
                catch (FormatException)
                {
                    return -99;
                }
                (kind == "A" ? a : kind == "J" ? j : kind == "E" ? e : n).Add(t);
            }
            gtFontTblA = a.ToArray();
            gtFontTblJ = j.ToArray();
            gtFontTblE = e.ToArray();
            gtFontTblN = n.ToArray();
            return 0;
        }
    }
}
