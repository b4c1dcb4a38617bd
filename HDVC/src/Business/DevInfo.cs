/*
 * Holds one device entry made of an index, a display name and a path, and compares entries by name
 * and path rather than by reference. GetPartialName pulls the product name out of the
 * parenthesised part of the display name. The shared mute entry, with index -1 and a dash for both
 * name and path, stands for no device.
 */
using System;

namespace HDVC.Business
{
    public class DevInfo
    {
        public static readonly DevInfo DEVICEINFO_MUTE = new DevInfo(-1, MUTE_NAME, MUTE_PATH);
        public static string MUTE_NAME { get { return "－"; } }
        public static string MUTE_PATH { get { return "－"; } }

        public int Index
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string Path
        {
            get;
            set;
        }

        public DevInfo()
        {
            // -2 keeps a default-built entry distinct from the mute entry's -1.
            Index = -2;
            Name = null;
            Path = null;
        }
        public DevInfo(int index, string name, string path)
            : this()
        {
            Index = index;
            Name = name;
            Path = path;
        }

        public override string ToString()
        {
            return Name;
        }

        public string GetPartialName()
        {
            // ID番号とスプリッタを取り除いた部分を返却する
            string pattern = @"\(.*\)";
            // Example: Name "Speakers (2- USB Audio)" matches "(2- USB Audio)", becomes "(USB
            // Audio)" once "2- " is removed, then "USB Audio" after trimming. With no parentheses
            // the match is empty, so the result is empty.
            string replacesPattern = @"\d*\-\ ";

            // デバイスの表示名の規則より、
            // () 内が ID 番号と製品名で分かれるため、
            // () 内を取り出す。
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(pattern);
            System.Text.RegularExpressions.Match m = reg.Match(Name);

            // 製品名部分を取り出すため、
            // ID 番号とスプリッタ部分を取り除く
            System.Text.RegularExpressions.Regex reg2 = new System.Text.RegularExpressions.Regex(replacesPattern);
            string retVal = reg2.Replace(m.Value, "");

            char[] delChars = { '(', ')' };
            // 括弧を取り除く
            retVal = retVal.TrimStart(delChars);
            retVal = retVal.TrimEnd(delChars);

            return retVal;
        }

        public static DevInfo Clone(DevInfo src)
        {
            return new DevInfo(src.Index, src.Name, src.Path);
        }

        public DevInfo Clone()
        {
            return new DevInfo(Index, Name, Path);
        }

        public static bool operator ==(DevInfo arg1, DevInfo arg2)
        {
            // The cast to Object avoids calling this operator again. A null left side gives false
            // even when the right side is null too.
            if ((Object)arg1 == null)
            {
                return false;
            }
            return arg1.Equals(arg2);
        }

        public static bool operator !=(DevInfo arg1, DevInfo arg2)
        {
            return !(arg1 == arg2);
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            DevInfo d = obj as DevInfo;
            if ((object)d == null)
                return false;

            if ((Name == null) || (Path == null) || (d.Name == null) || (d.Path == null))
                return false;

            // && binds before ||, so two entries also count as equal when the other's name is
            // empty and the paths agree.
            return (Name == d.Name) && (Path == d.Path) || ("" == d.Name) && (Path == d.Path);
        }

        public override int GetHashCode()
        {
            return (Name + Path).GetHashCode();
        }
    }
}
