// Stand-in for Boo.Lang, written for this project: only the Hash that src/ uses.
namespace Boo.Lang {
	[System.Serializable]
	public class Hash : System.Collections.Hashtable {
	}
}
