/*
 * Holds a four-part version (future, client, resource, package count) that is parsed from and
 * saved to dotted text. Ordering, equality and hashing look only at the client and resource parts,
 * so versions that differ just in the other two compare equal.
 */
using UnityEngine;

namespace Framework
{
	public class GameVersion : System.IComparable<GameVersion>
	{
		public int futureVer;
		public int clientVer;
		public int resourceVer;
		public int packageCount;

		public bool isValid { get => true; }

		public GameVersion(int fv = 1, int cv = 1, int rv = 0, int count = 0)
		{
			futureVer = fv;
			clientVer = cv;
			resourceVer = rv;
			packageCount = count;
		}

		public GameVersion(string versionText)
		{
			Load(versionText);
		}

		/// <summary>
		/// 从版本文件加载
		/// </summary>
		public void Load(string versionText)
		{
			// Resets to defaults first, so null, empty text or text with other than three or four
			// parts gives 1.1.0.0.
			futureVer = 1;
			clientVer = 1;
			resourceVer = 0;
			packageCount = 0;
			if (string.IsNullOrEmpty(versionText))
			{
				return;
			}
			string[] vars = versionText.Split('.');
			if (vars.Length == 3)
			{
				// A part that fails to parse becomes 0, since TryParse sets its out value to 0 on
				// failure; "2.3.15" gives 2, 3, 15, 0.
				int.TryParse(vars[0], out futureVer);
				int.TryParse(vars[1], out clientVer);
				int.TryParse(vars[2], out resourceVer);
				packageCount = 0;
			}
			else if (vars.Length == 4)
			{
				int.TryParse(vars[0], out futureVer);
				int.TryParse(vars[1], out clientVer);
				int.TryParse(vars[2], out resourceVer);
				int.TryParse(vars[3], out packageCount);
			}
		}

		/// <summary>
		/// 保存到版本文件
		/// </summary>
		public string Save()
		{
			return string.Format("{0}.{1}.{2}.{3}", futureVer, clientVer, resourceVer, packageCount);
		}

		public override string ToString()
		{
			if (!isValid)
			{
				return string.Empty;
			}
			return string.Format("{0}.{1}", clientVer, resourceVer);
		}

		public int CompareTo(GameVersion other)
		{
			int res = clientVer.CompareTo(other.clientVer);
			if(res == 0)
			{
				res = resourceVer.CompareTo(other.resourceVer);
			}
			return res;
		}

		public static bool operator ==(GameVersion v1, GameVersion v2)
		{
			return v1.clientVer == v2.clientVer && v1.resourceVer == v2.resourceVer;
		}

		public static bool operator !=(GameVersion v1, GameVersion v2)
		{
			return !(v1 == v2);
		}

		public static bool operator >(GameVersion v1, GameVersion v2)
		{
			return v1.CompareTo(v2) > 0;
		}

		public static bool operator <(GameVersion v1, GameVersion v2)
		{
			return v1.CompareTo(v2) < 0;
		}
		public override bool Equals(object obj)
		{
			if(obj is GameVersion gv)
			{
				if(this == gv)
				{
					return true;
				}
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Sums the two compared parts so equal versions hash equally.
			return clientVer.GetHashCode() + resourceVer.GetHashCode();
		}
	}
}
