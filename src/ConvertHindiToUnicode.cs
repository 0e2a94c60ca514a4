/*
 * Converts Unicode Hindi text into a string for a legacy font and, on Awake, writes the converted
 * _originalHindiText into _hindiTextComponent. convert_Unicode_to_Chanakya cuts the input into
 * chunks that end at a space, and Replace_Symbols rewrites each chunk. That rewrite first moves
 * the ि sign and the र् cluster into new positions, then runs every array_one → array_two
 * substitution in order. The two methods pass each chunk through the shared field
 * modified_substring, not through parameters.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConvertHindiToUnicode : MonoBehaviour {

	public Text _hindiTextComponent;
	public string _originalHindiText;

	/// <summary>
	/// Cached count for the substitution loop; array_one and array_two are read with the same
	/// index, so they must stay paired entry for entry.
	/// </summary>
	int array_one_length = array_one.Length;
	string processed_text = "";
	string modified_substring;
	int text_size;
	/// <summary>
	/// sthiti1 and sthiti2 hold the start and exclusive end of the chunk being converted.
	/// </summary>
	int sthiti1;
	int sthiti2;
	/// <summary>
	/// Loop flag for the chunking loop; each call sets it to 1 and it is set to 0 after the last
	/// chunk is appended.
	/// </summary>
	int chale_chalo = 1;
	/// <summary>
	/// Upper bound on chunk length; the real end is pulled back to a space at or before this limit.
	/// </summary>
	int max_text_size = 6000;

	public static ConvertHindiToUnicode instance;

	void Awake()
	{
		instance = this;
		_hindiTextComponent.text = convert_Unicode_to_Chanakya (_originalHindiText);
	}

	public string convert_Unicode_to_Chanakya (string unicode_text){
		processed_text = "";
		sthiti2 = 0;
		chale_chalo = 1;
		modified_substring = unicode_text;
		text_size = unicode_text.Length;
		while (chale_chalo==1){
			sthiti1 = sthiti2;
			// Example with 13000 characters: 0 < 7000 gives an end near 6000, backed off to a
			// space; the next pass ends near 12000; the third pass fails the test, takes the rest
			// and stops. Input of 6000 characters or fewer, including the empty string, is done in
			// one pass.
			if(sthiti2 < text_size - max_text_size){
				sthiti2 += max_text_size;
				// Backing up to a space keeps a chunk from splitting a word.
				while(unicode_text[sthiti2] != ' '){
					sthiti2--;
				}
			}
			else{
				sthiti2 = text_size;
				chale_chalo = 0;
			}
			modified_substring = unicode_text.Substring (sthiti1, sthiti2 - sthiti1);
			// Replace_Symbols reads and overwrites modified_substring in place, so the appended
			// text is the converted chunk.
			Replace_Symbols ();
			processed_text += modified_substring;
		}
			
		return processed_text;
	}

	void Replace_Symbols (){
		if(modified_substring != string.Empty){
			modified_substring = modified_substring.Replace("क़","क़");    // क़ 
			modified_substring = modified_substring.Replace("ख़\u200C","ख़");     // ख़ followed by a zero-width non-joiner (U+200C)
			modified_substring = modified_substring.Replace("ग़","ग़");    // ग़
			modified_substring = modified_substring.Replace("ज़्","ज़्");   // ज़्
			modified_substring = modified_substring.Replace("ज़","ज़");    // ज़
			modified_substring = modified_substring.Replace("ड़","ड़");    // ड़
			modified_substring = modified_substring.Replace("ढ़","ढ़");    // ढ़
			modified_substring = modified_substring.Replace("ऩ","ऩ");    // ऩ
			modified_substring = modified_substring.Replace("फ़","फ़");    // फ़
			modified_substring = modified_substring.Replace("य़","य़");    // य़
			modified_substring = modified_substring.Replace("ऱ","ऱ");    // ऱ

			//Code to handle ligatures etc to avoid glyph change 
			int j = modified_substring.IndexOf("ि");
			// Each ि is moved before the character it follows, written as ç. For स्थि: थि becomes
			// çथ, the virama before it moves ç past स् too, giving çस्थ. Replace changes every
			// equal pair in the string at once. Each swap keeps two characters as two, so indices
			// in arr stay valid.
			while (j != -1) 
			{
				char[] arr = modified_substring.ToCharArray();
				char ch = arr[j - 1];
				modified_substring = modified_substring.Replace(ch.ToString() + "ि", "ç" + ch.ToString());
				j--;
				// 0x94D is the virama ्; stacked consonant+virama pairs are stepped over so ç ends
				// up before the whole conjunct.
				while (j != 0 && arr[j-1] == 0x94D) 
				{
					string conjunct = modified_substring[j - 2].ToString() + "्";
					modified_substring = modified_substring.Replace(conjunct + "ç", "ç" + conjunct);
					j = j - 2;
				}
				j = modified_substring.IndexOf("ि", j+1);
			}

			// re + ् + con

			string vowels = "ािीुूृेैोौं:ँॅ";
			// Two padding spaces keep the look-ahead index in range when र् is near the end; they
			// are cut off again after the loop.
			modified_substring = modified_substring + "  ";
			int i = modified_substring.IndexOf("र्");
			while (i != -1) 
			{
				// For र्मा: i = 0, ा is a vowel sign so charAfter goes to 3, then stops at the
				// padding. The substring from i + 2 is मा, and र्मा becomes माü.
				int charAfter = i + 2;
				string sub = modified_substring[charAfter + 1].ToString();
				while (vowels.IndexOf(sub) != -1) 
				{
					charAfter++;
					sub = modified_substring[charAfter + 1].ToString();
				}
				string subst = modified_substring.Substring(i + 2, charAfter - i - 1);
				modified_substring = modified_substring.Replace("र्" + subst, subst + "ü");
				i = modified_substring.IndexOf("र्");
			}
			modified_substring = modified_substring.Substring(0, modified_substring.Length - 2);

			// Each array_one string, in order, becomes its legacy-font form in array_two.
			for (int k = 0; k < array_one_length; k++)
				modified_substring = modified_substring.Replace(array_one[k], array_two[k]);

		}
	}


	/// <summary>
	/// Substitutions run in this order over the whole chunk, and multi-character entries such as
	/// क्ष् come before their parts such as क्ष and क. Reordering entries can change what a
	/// sequence maps to.
	/// </summary>
	static string[] array_one = new string[] {
		"‘","’","“","”","ं","ऑ","क्ष्","क्ष","त्र","ज्ञ","् ","क़","ख़","ग़","ज़्","ज़","ड़","ढ़","फ़्","फ़","य़","ऱ","ऩ","क्च","ष्ट","ष्ठ","श्व","स्न","त्र","॥","ढ्ढ","छ्व","रु","रू","हृ","ह्र","क्क","क्त","क्र","ञ्ज","ङ्क","ङ्ख","ङ्ग","ङ्घ","ट्ट","ट्ठ","क्व","ड्ड","ड्ढ","स्र","द्ग","द्घ","द्द","द्ध","द्ब","द्भ","द्म","द्य","द्व","ठ्ठ","श्च","ह्न","ह्म्","ह्य","ह्ल","ह्व","त्त","त्त्","प्त","त्न","ञ्च","ल्ल","ष्ट्व","ङ्क्ष","ख्न","द्ब्र","ख्र","ष्ट्र","ह्न","ह्व","द्द","श्र्","श्र","ट्र","ड्र","ढ्र","।","्र","शृ","शॄ","कॢ","ह्ण","ओ","औ","आ","अ","ईं","ई","इ","उ","ऊ","ऋ","ॠ","ऌ","ऐ","ए","के","कै","फे","फै","क्","क","ख्","ख","ग्","ग","घ्","घ","ङ","च्च्","च्","च","छ","ज्ज्","ज्","ज","झ्","झ","ञ्","ञ","ट","ठ","ड","ढ","ण्","ण","त्","त","थ्","थ","द","ध्","ध","न्न्","न्न","न्","न","प्","प","फ्","फ","ब्","ब","भ्","भ","म्","म","य्","य","र","ल्","ल","ळ","व्","व","श्","श","ष्","ष","स्","स","ह्","ह","्य","x","ॉ","ा","ी","ु","ू","ृ","ॄ","ॢ","े","ै","ो","ौ","ं","ं","ँ","ः","़","ॅ","ऽ","्","०","१","२","३","४","५","६","७","८","९","0","1","2","3","4","5","6","7","8","9"
	};

	/// <summary>
	/// Output for the array_one entry at the same index.
	/// </summary>
	static string[] array_two = new string[] {
		"Ò","Ó","\"","\"","´","¥æò","ÿ","ÿæ","˜æ","™æ","÷ ","·¸¤","¹¸","»¸","Ê","Á¸","Ç¸","É¸","\u008D¸U","È¸¤","Ø¸","Ú¸","Ù¸","B¤","C","D","E","F","G","H","I","J","L¤","M¤","N","O","P¤","Q¤","R¤","T","V","W","X","Y","^","_","`¤","a","b","d","e","f","g","h","i","j","k","l","m","n","p","q","r","s","t","u","žæ","ž","#","%","@","„","¦","¨","¯","µ","º","Cþ","q","u","g","Ÿ","Ÿæ","Åþ","Çþ","Éþ","Ð","ý","oë","oì","•í","ö","¥ô","¥õ","¥æ","¥","§Z","§ü","§","©","ª¤","«","¬","\u00AD","°ð","°","·Ô¤","·ñ¤","ÈÔ¤","Èñ¤","vU","·¤","\u0081","¹","‚","»","ƒ","ƒæ","¾","“","‘","¿","À","”","’","Á","Û","Ûæ","†","†æ","ÅU","Æ","Ç","É","‡","‡æ","ˆ","Ì","‰","Í","Î","Š","Ï","ó","óæ","‹","Ù","Œ","Â","\u008DU","È¤","Ž","Õ","\u008F","Ö","\u0090","×","Ä","Ø","ÚU","Ë","Ü","Ý","Ã","ß","à","àæ","c","á","S","â","±","ã","K","&","æò","æ","è","é","ê","ë","ì","í","ð","ñ","ô","õ","¢","´","¡","Ñ","¸","ò","ù","÷","0","1","2","3","4","5","6","7","8","9","®","v","w","x","y","z","{","|","}","~"
	};

}
