/*
 * Decides whether a single word appears in a fixed list of blocked lowercase terms, and can mask
 * such a word with a repeated character. The static constructor fills BadWords once, trimming
 * trailing whitespace from each entry, before either method runs. IsBadWord lowercases its input
 * and looks for an exact whole-string match in that list. ReplaceBadWords calls IsBadWord and, on
 * a match, returns a string of the same length made only of the replacement character. Nothing is
 * split or searched inside a longer text, so callers must pass one word or phrase at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace LeapFrog
{
    /// <summary>
    /// Static, so one shared list serves the whole process; the type initializer builds it the
    /// first time any member is touched.
    /// </summary>
    public static class ProfanityFilter
    {
        /// <summary>
        /// Holds the lowercase, right-trimmed entries that IsBadWord compares against. It is a
        /// public mutable field, so any code that adds to, removes from or replaces it changes what
        /// every later lookup reports.
        /// </summary>
        public static List<String> BadWords;


        /// <summary>
        /// Returns true only when the whole lowercased word equals one list entry exactly;
        /// substrings and partial matches do not count. List.Contains checks the entries one by one
        /// with ordinary string equality, so the cost grows with the length of the list.
        /// </summary>
        public static bool IsBadWord(String word)
        {
            // Null, empty and whitespace-only input is reported as clean without touching the
            // list.
            if (String.IsNullOrWhiteSpace(word)) return false;
            // ToLower uses the current culture. Every entry is lowercase, so "HELL" and "Hell"
            // both match "hell". Surrounding spaces are not trimmed here, so " hell" does not
            // match.
            return BadWords.Contains(word.ToLower());
        }

        /// <summary>
        /// Masks a listed word character for character and otherwise returns the input as it is.
        /// For example, ReplaceBadWords("Hell") matches "hell" and returns "****",
        /// ReplaceBadWords("Hell", '#') returns "####", and ReplaceBadWords("help") returns "help".
        /// </summary>
        public static String ReplaceBadWords(String word, char replacementChar = '*')
        {
            // word must not be null, because ToLower runs on it here before IsBadWord's own null
            // check. IsBadWord lowercases it a second time, which gives the same result.
            if (IsBadWord(word.ToLower()))
            {
                // The mask has the same Length in UTF-16 chars as the input, so text laid out
                // around the word keeps its character count.
                return new String(replacementChar, word.Length);
            }
            // The input instance is returned with its casing intact, so a clean word comes back
            // exactly as it was given.
            return word;
        }

        /// <summary>
        /// Runs once, before the first use of any member, and the runtime lets only one thread run
        /// it. Entries are gathered in a local list and BadWords is assigned only at the end, so
        /// code using this class does not see a partly filled list.
        /// </summary>
        static ProfanityFilter()
        {
            List<String> tmpList = new List<string>();

            // The order of entries does not affect lookups, since Contains compares against every
            // entry. Every entry must stay lowercase, because only the input is lowercased before
            // the comparison.
            tmpList.Add("4r5e"); tmpList.Add("5h1t"); tmpList.Add("5hit");
            tmpList.Add("a55"); tmpList.Add("anal"); tmpList.Add("anus");
            tmpList.Add("ar5e"); tmpList.Add("arrse"); tmpList.Add("arse");
            tmpList.Add("ass"); tmpList.Add("ass-fucker"); tmpList.Add("asses");
            tmpList.Add("assfucker"); tmpList.Add("assfukka"); tmpList.Add("asshole");
            tmpList.Add("assholes"); tmpList.Add("asswhole"); tmpList.Add("a_s_s");
            tmpList.Add("b!tch"); tmpList.Add("b00bs"); tmpList.Add("b17ch");
            tmpList.Add("b1tch"); tmpList.Add("ballbag"); tmpList.Add("balls");
            tmpList.Add("ballsack"); tmpList.Add("bastard"); tmpList.Add("beastial");
            tmpList.Add("beastiality"); tmpList.Add("bellend"); tmpList.Add("bestial");
            tmpList.Add("bestiality"); tmpList.Add("bi+ch"); tmpList.Add("biatch");
            tmpList.Add("bitch"); tmpList.Add("bitcher"); tmpList.Add("bitchers");
            tmpList.Add("bitches"); tmpList.Add("bitchin"); tmpList.Add("bitching");
            // Entries with an inner space, such as this two-word one, match only when the caller
            // passes the whole phrase as one string that includes the space.
            tmpList.Add("bloody"); tmpList.Add("blow job"); tmpList.Add("blowjob");
            tmpList.Add("blowjobs"); tmpList.Add("boiolas"); tmpList.Add("bollock");
            tmpList.Add("bollok"); tmpList.Add("boner"); tmpList.Add("boob");
            tmpList.Add("boobs"); tmpList.Add("booobs"); tmpList.Add("boooobs");
            tmpList.Add("booooobs"); tmpList.Add("booooooobs"); tmpList.Add("breasts");
            tmpList.Add("buceta"); tmpList.Add("bugger"); tmpList.Add("bum");
            tmpList.Add("bunny fucker"); tmpList.Add("butt"); tmpList.Add("butthole");
            tmpList.Add("buttmuch"); tmpList.Add("buttplug"); tmpList.Add("c0ck");
            tmpList.Add("c0cksucker"); tmpList.Add("carpet muncher"); tmpList.Add("cawk");
            tmpList.Add("chink"); tmpList.Add("cipa"); tmpList.Add("cl1t");
            tmpList.Add("clit"); tmpList.Add("clitoris"); tmpList.Add("clits");
            tmpList.Add("cnut"); tmpList.Add("cock"); tmpList.Add("cock-sucker");
            tmpList.Add("cockface"); tmpList.Add("cockhead"); tmpList.Add("cockmunch");
            // Some entries carry a trailing space. Without the TrimEnd at the end of the
            // constructor, they could never equal a word that has no trailing space.
            tmpList.Add("cockmuncher"); tmpList.Add("cocks"); tmpList.Add("cocksuck ");
            tmpList.Add("cocksucked "); tmpList.Add("cocksucker"); tmpList.Add("cocksucking");
            tmpList.Add("cocksucks "); tmpList.Add("cocksuka"); tmpList.Add("cocksukka");
            tmpList.Add("cok"); tmpList.Add("cokmuncher"); tmpList.Add("coksucka");
            tmpList.Add("coon"); tmpList.Add("cox"); tmpList.Add("crap");
            tmpList.Add("cum"); tmpList.Add("cummer"); tmpList.Add("cumming");
            tmpList.Add("cums"); tmpList.Add("cumshot"); tmpList.Add("cunilingus");
            tmpList.Add("cunillingus"); tmpList.Add("cunnilingus"); tmpList.Add("cunt");
            tmpList.Add("cuntlick "); tmpList.Add("cuntlicker "); tmpList.Add("cuntlicking ");
            tmpList.Add("cunts"); tmpList.Add("cyalis"); tmpList.Add("cyberfuc");
            tmpList.Add("cyberfuck "); tmpList.Add("cyberfucked "); tmpList.Add("cyberfucker");
            tmpList.Add("cyberfuckers"); tmpList.Add("cyberfucking "); tmpList.Add("d1ck");
            tmpList.Add("damn"); tmpList.Add("dick"); tmpList.Add("dickhead");
            tmpList.Add("dildo"); tmpList.Add("dildos"); tmpList.Add("dink");
            tmpList.Add("dinks"); tmpList.Add("dirsa"); tmpList.Add("dlck");
            tmpList.Add("dog-fucker"); tmpList.Add("doggin"); tmpList.Add("dogging");
            tmpList.Add("donkeyribber"); tmpList.Add("doosh"); tmpList.Add("duche");
            tmpList.Add("dyke"); tmpList.Add("ejaculate"); tmpList.Add("ejaculated");
            tmpList.Add("ejaculates "); tmpList.Add("ejaculating "); tmpList.Add("ejaculatings");
            tmpList.Add("ejaculation"); tmpList.Add("ejakulate"); tmpList.Add("f u c k");
            tmpList.Add("f u c k e r"); tmpList.Add("f4nny"); tmpList.Add("fag");
            tmpList.Add("fagging"); tmpList.Add("faggitt"); tmpList.Add("faggot");
            tmpList.Add("faggs"); tmpList.Add("fagot"); tmpList.Add("fagots");
            tmpList.Add("fags"); tmpList.Add("fanny"); tmpList.Add("fannyflaps");
            tmpList.Add("fannyfucker"); tmpList.Add("fanyy"); tmpList.Add("fatass");
            tmpList.Add("fcuk"); tmpList.Add("fcuker"); tmpList.Add("fcuking");
            tmpList.Add("feck"); tmpList.Add("fecker"); tmpList.Add("felching");
            tmpList.Add("fellate"); tmpList.Add("fellatio"); tmpList.Add("fingerfuck ");
            tmpList.Add("fingerfucked "); tmpList.Add("fingerfucker "); tmpList.Add("fingerfuckers");
            tmpList.Add("fingerfucking "); tmpList.Add("fingerfucks "); tmpList.Add("fistfuck");
            tmpList.Add("fistfucked "); tmpList.Add("fistfucker "); tmpList.Add("fistfuckers ");
            tmpList.Add("fistfucking "); tmpList.Add("fistfuckings "); tmpList.Add("fistfucks ");
            tmpList.Add("flange"); tmpList.Add("fook"); tmpList.Add("fooker");
            tmpList.Add("fuck"); tmpList.Add("fucka"); tmpList.Add("fucked");
            tmpList.Add("fucker"); tmpList.Add("fuckers"); tmpList.Add("fuckhead");
            tmpList.Add("fuckheads"); tmpList.Add("fuckin"); tmpList.Add("fucking");
            tmpList.Add("fuckings"); tmpList.Add("fuckingshitmotherfucker"); tmpList.Add("fuckme ");
            tmpList.Add("fucks"); tmpList.Add("fuckwhit"); tmpList.Add("fuckwit");
            tmpList.Add("fudge packer"); tmpList.Add("fudgepacker"); tmpList.Add("fuk");
            tmpList.Add("fuker"); tmpList.Add("fukker"); tmpList.Add("fukkin");
            tmpList.Add("fuks"); tmpList.Add("fukwhit"); tmpList.Add("fukwit");
            tmpList.Add("fux"); tmpList.Add("fux0r"); tmpList.Add("f_u_c_k");
            tmpList.Add("gangbang"); tmpList.Add("gangbanged "); tmpList.Add("gangbangs ");
            tmpList.Add("gaylord"); tmpList.Add("gaysex"); tmpList.Add("goatse");
            tmpList.Add("god"); tmpList.Add("god-dam"); tmpList.Add("god-damned");
            tmpList.Add("goddamn"); tmpList.Add("goddamned"); tmpList.Add("hardcoresex ");
            tmpList.Add("hell"); tmpList.Add("heshe"); tmpList.Add("hoar");
            tmpList.Add("hoare"); tmpList.Add("hoer"); tmpList.Add("homo");
            tmpList.Add("hore"); tmpList.Add("horniest"); tmpList.Add("horny");
            tmpList.Add("hotsex"); tmpList.Add("jack-off "); tmpList.Add("jackoff");
            tmpList.Add("jap"); tmpList.Add("jerk-off "); tmpList.Add("jism");
            tmpList.Add("jiz "); tmpList.Add("jizm "); tmpList.Add("jizz");
            tmpList.Add("kawk"); tmpList.Add("knob"); tmpList.Add("knobead");
            tmpList.Add("knobed"); tmpList.Add("knobend"); tmpList.Add("knobhead");
            tmpList.Add("knobjocky"); tmpList.Add("knobjokey"); tmpList.Add("kock");
            tmpList.Add("kondum"); tmpList.Add("kondums"); tmpList.Add("kum");
            tmpList.Add("kummer"); tmpList.Add("kumming"); tmpList.Add("kums");
            tmpList.Add("kunilingus"); tmpList.Add("l3i+ch"); tmpList.Add("l3itch");
            tmpList.Add("labia"); tmpList.Add("lmfao"); tmpList.Add("lust");
            tmpList.Add("lusting"); tmpList.Add("m0f0"); tmpList.Add("m0fo");
            tmpList.Add("m45terbate"); tmpList.Add("ma5terb8"); tmpList.Add("ma5terbate");
            tmpList.Add("masochist"); tmpList.Add("master-bate"); tmpList.Add("masterb8");
            // Matching is plain equality, so characters such as '*', '!', '+', '.' and '_' in
            // entries are compared literally and never act as wildcards.
            tmpList.Add("masterbat*"); tmpList.Add("masterbat3"); tmpList.Add("masterbate");
            tmpList.Add("masterbation"); tmpList.Add("masterbations"); tmpList.Add("masturbate");
            tmpList.Add("mo-fo"); tmpList.Add("mof0"); tmpList.Add("mofo");
            tmpList.Add("mothafuck"); tmpList.Add("mothafucka"); tmpList.Add("mothafuckas");
            tmpList.Add("mothafuckaz"); tmpList.Add("mothafucked "); tmpList.Add("mothafucker");
            tmpList.Add("mothafuckers"); tmpList.Add("mothafuckin"); tmpList.Add("mothafucking ");
            tmpList.Add("mothafuckings"); tmpList.Add("mothafucks"); tmpList.Add("mother fucker");
            tmpList.Add("motherfuck"); tmpList.Add("motherfucked"); tmpList.Add("motherfucker");
            tmpList.Add("motherfuckers"); tmpList.Add("motherfuckin"); tmpList.Add("motherfucking");
            tmpList.Add("motherfuckings"); tmpList.Add("motherfuckka"); tmpList.Add("motherfucks");
            tmpList.Add("muff"); tmpList.Add("mutha"); tmpList.Add("muthafecker");
            tmpList.Add("muthafuckker"); tmpList.Add("muther"); tmpList.Add("mutherfucker");
            tmpList.Add("n1gga"); tmpList.Add("n1gger"); tmpList.Add("nazi");
            tmpList.Add("nigg3r"); tmpList.Add("nigg4h"); tmpList.Add("nigga");
            tmpList.Add("niggah"); tmpList.Add("niggas"); tmpList.Add("niggaz");
            tmpList.Add("nigger"); tmpList.Add("niggers "); tmpList.Add("nob");
            tmpList.Add("nob jokey"); tmpList.Add("nobhead"); tmpList.Add("nobjocky");
            tmpList.Add("nobjokey"); tmpList.Add("numbnuts"); tmpList.Add("nutsack");
            tmpList.Add("orgasim "); tmpList.Add("orgasims "); tmpList.Add("orgasm");
            tmpList.Add("orgasms "); tmpList.Add("p0rn"); tmpList.Add("pawn");
            tmpList.Add("pecker"); tmpList.Add("penis"); tmpList.Add("penisfucker");
            tmpList.Add("phonesex"); tmpList.Add("phuck"); tmpList.Add("phuk");
            tmpList.Add("phuked"); tmpList.Add("phuking"); tmpList.Add("phukked");
            tmpList.Add("phukking"); tmpList.Add("phuks"); tmpList.Add("phuq");
            tmpList.Add("pigfucker"); tmpList.Add("pimpis"); tmpList.Add("piss");
            tmpList.Add("pissed"); tmpList.Add("pisser"); tmpList.Add("pissers");
            tmpList.Add("pisses "); tmpList.Add("pissflaps"); tmpList.Add("pissin ");
            tmpList.Add("pissing"); tmpList.Add("pissoff "); tmpList.Add("poop");
            tmpList.Add("porn"); tmpList.Add("porno"); tmpList.Add("pornography");
            tmpList.Add("pornos"); tmpList.Add("prick"); tmpList.Add("pricks ");
            tmpList.Add("pron"); tmpList.Add("pube"); tmpList.Add("pusse");
            tmpList.Add("pussi"); tmpList.Add("pussies"); tmpList.Add("pussy");
            tmpList.Add("pussys "); tmpList.Add("rectum"); tmpList.Add("retard");
            // Spaced and dotted spellings are separate entries because nothing normalizes
            // punctuation or spacing in the input; each variant has to be listed to be caught.
            tmpList.Add("rimjaw"); tmpList.Add("rimming"); tmpList.Add("s hit");
            tmpList.Add("s.o.b."); tmpList.Add("sadist"); tmpList.Add("schlong");
            tmpList.Add("screwing"); tmpList.Add("scroat"); tmpList.Add("scrote");
            tmpList.Add("scrotum"); tmpList.Add("semen"); tmpList.Add("sex");
            tmpList.Add("sh!+"); tmpList.Add("sh!t"); tmpList.Add("sh1t");
            tmpList.Add("shag"); tmpList.Add("shagger"); tmpList.Add("shaggin");
            tmpList.Add("shagging"); tmpList.Add("shemale"); tmpList.Add("shi+");
            tmpList.Add("shit"); tmpList.Add("shitdick"); tmpList.Add("shite");
            tmpList.Add("shited"); tmpList.Add("shitey"); tmpList.Add("shitfuck");
            tmpList.Add("shitfull"); tmpList.Add("shithead"); tmpList.Add("shiting");
            tmpList.Add("shitings"); tmpList.Add("shits"); tmpList.Add("shitted");
            tmpList.Add("shitter"); tmpList.Add("shitters "); tmpList.Add("shitting");
            tmpList.Add("shittings"); tmpList.Add("shitty "); tmpList.Add("skank");
            tmpList.Add("slut"); tmpList.Add("sluts"); tmpList.Add("smegma");
            tmpList.Add("smut"); tmpList.Add("snatch"); tmpList.Add("son-of-a-bitch");
            tmpList.Add("spac"); tmpList.Add("spunk"); tmpList.Add("s_h_i_t");
            tmpList.Add("t1tt1e5"); tmpList.Add("t1tties"); tmpList.Add("teets");
            tmpList.Add("teez"); tmpList.Add("testical"); tmpList.Add("testicle");
            tmpList.Add("tit"); tmpList.Add("titfuck"); tmpList.Add("tits");
            tmpList.Add("titt"); tmpList.Add("tittie5"); tmpList.Add("tittiefucker");
            tmpList.Add("titties"); tmpList.Add("tittyfuck"); tmpList.Add("tittywank");
            tmpList.Add("titwank"); tmpList.Add("tosser"); tmpList.Add("turd");
            tmpList.Add("tw4t"); tmpList.Add("twat"); tmpList.Add("twathead");
            tmpList.Add("twatty"); tmpList.Add("twunt"); tmpList.Add("twunter");
            tmpList.Add("v14gra"); tmpList.Add("v1gra"); tmpList.Add("vagina");
            tmpList.Add("viagra"); tmpList.Add("vulva"); tmpList.Add("w00se");
            tmpList.Add("wang"); tmpList.Add("wank"); tmpList.Add("wanker");
            tmpList.Add("wanky"); tmpList.Add("whoar"); tmpList.Add("whore");
            tmpList.Add("willies"); tmpList.Add("willy"); tmpList.Add("xrated");
            tmpList.Add("xxx");

            // TrimEnd with no arguments strips all trailing whitespace, so "jiz " is stored as
            // "jiz", while any leading whitespace would be kept. Select and ToList build a new
            // list, and the temporary list is then discarded. An entry that becomes a duplicate
            // after trimming does no harm, because Contains needs only one match.
            BadWords = tmpList.Select(w => w.TrimEnd()).ToList();
        }
    }
}
