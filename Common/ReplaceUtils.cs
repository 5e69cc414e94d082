/*
 * Turns chat text into HTML by swapping emoji and face tokens for inline markup. RepaceEmojo
 * handles single characters from the Unicode private-use area plus eight bracketed Chinese names.
 * ReplaceQQFace handles 105 bracketed names such as [微笑] or [OK]. Both are stateless static
 * functions that run a fixed sequence of String.Replace calls on the caller's string and return
 * the final result, with nothing shared between them. The bracketed keys of the two methods do not
 * overlap, and neither method inserts a square bracket or a private-use character, so the two can
 * run in either order and each can be reapplied to its own output without further change.
 */
using System;

namespace Common
{
    /// <summary>
    /// Has only static methods and no fields, so nothing carries over from one call to the next.
    /// Each method rebinds its own parameter to the result of every Replace and returns the last
    /// value. The caller's string object is never altered, because .NET strings are immutable; the
    /// caller must use the returned string to see any conversion.
    /// </summary>
    public class ReplaceUtils
    {
        /// <summary>
        /// 替换emojo
        /// </summary>
        public static string RepaceEmojo(string s)
        {

            // Each step uses String.Replace(string, string), which compares ordinally: exact
            // UTF-16 code units, case-sensitive and independent of culture. It also replaces every
            // occurrence, so a message holding the same character three times gets three identical
            // spans. The method runs 177 such steps in fixed order, each scanning the whole
            // current string once. A null s throws NullReferenceException here, at the first call.
            // An empty string comes back empty, and private-use characters that have no entry stay
            // in the text as they are.
            s = s.Replace("\uE415", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"笑脸\" type=\"emoji\" class=\"face ssemoji1-1\">笑脸</a> </span>");
            // The assignment back to s is what chains the steps; String.Replace returns a new
            // string rather than editing in place, so a step whose result was not assigned would
            // have no effect. Class suffixes follow the position of the entry in rows of fifteen.
            // For zero-based position k the suffix is row k/15+1 and column k%15+1; here k=1, so
            // the class is ssemoji1-2. Inserting or reordering an entry without renumbering the
            // following ones breaks that pattern.
            s = s.Replace("\uE40C", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"生病\" type=\"emoji\" class=\"face ssemoji1-2\">生病</a> </span>");
            s = s.Replace("\uE412", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"破涕为笑\" type=\"emoji\" class=\"face ssemoji1-3\">破涕为笑</a> </span>");
            // Each one-character key expands to well over a hundred characters of markup, so a
            // message made mostly of these characters grows many times over. Any column, buffer or
            // length limit that receives the result has to be sized for the converted text, not
            // for the original input.
            s = s.Replace("\uE409", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"吐舌\" type=\"emoji\" class=\"face ssemoji1-4\">吐舌</a> </span>");
            // The emoji markup quotes class, title and type with double quotes, and only the style
            // attribute with single quotes. It also leaves a space between </a> and </span>.
            // ReplaceQQFace uses single quotes throughout and no such space, so code that parses
            // or compares the output must accept both shapes.
            s = s.Replace("\uE40D", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"脸红\" type=\"emoji\" class=\"face ssemoji1-5\">脸红</a> </span>");
            // Replacement is plain text substitution with no knowledge of HTML. If the input
            // already contains markup, a key character inside an attribute value or tag is
            // rewritten just as it would be in body text.
            s = s.Replace("\uE107", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"恐惧\" type=\"emoji\" class=\"face ssemoji1-6\">恐惧</a> </span>");
            s = s.Replace("\uE403", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"失望\" type=\"emoji\" class=\"face ssemoji1-7\">失望</a> </span>");
            s = s.Replace("\uE40E", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"无语\" type=\"emoji\" class=\"face ssemoji1-8\">无语</a> </span>");
            // First of the eight bracketed keys in this method: [嘿哈], [捂脸], [奸笑], [机智], [皱眉], [耶],
            // [红包] and [鸡]. They share the numbering with the private-use keys; here k=8 gives
            // ssemoji1-9. ReplaceQQFace has none of these names, so they are converted only when
            // this method runs.
            s = s.Replace("[嘿哈]", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"嘿哈\" type=\"emoji\" class=\"face ssemoji1-9\">嘿哈</a> </span>");
            s = s.Replace("[捂脸]", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"捂脸\" type=\"emoji\" class=\"face ssemoji1-10\">捂脸</a> </span>");
            s = s.Replace("[奸笑]", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"奸笑\" type=\"emoji\" class=\"face ssemoji1-11\">奸笑</a> </span>");
            s = s.Replace("[机智]", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"机智\" type=\"emoji\" class=\"face ssemoji1-12\">机智</a> </span>");
            s = s.Replace("[皱眉]", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"皱眉\" type=\"emoji\" class=\"face ssemoji1-13\">皱眉</a> </span>");
            // A bracketed key matches only with both brackets and nothing inside them but the
            // name, so "[ 耶 ]" or a bare 耶 stays as typed. Every key starts with [ and ends with
            // ], so no bracketed key can be found inside a longer one. Their order against each
            // other therefore does not change the result.
            s = s.Replace("[耶]", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"耶\" type=\"emoji\" class=\"face ssemoji1-14\">耶</a> </span>");
            // Last entry of the first row: k=14 gives row 14/15+1=1 and column 14%15+1=15. The
            // next entry starts row two.
            s = s.Replace("\uE11B", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"鬼魂\" type=\"emoji\" class=\"face ssemoji1-15\">鬼魂</a> </span>");
            // k=15 gives row 15/15+1=2 and column 15%15+1=1, hence ssemoji2-1 rather than
            // ssemoji1-16.
            s = s.Replace("\uE41D", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"合十\" type=\"emoji\" class=\"face ssemoji2-1\">合十</a> </span>");
            s = s.Replace("\uE14C", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"强壮\" type=\"emoji\" class=\"face ssemoji2-2\">强壮</a> </span>");
            s = s.Replace("\uE312", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"庆祝\" type=\"emoji\" class=\"face ssemoji2-3\">庆祝</a> </span>");
            s = s.Replace("\uE112", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"礼物\" type=\"emoji\" class=\"face ssemoji2-4\">礼物</a> </span>");
            // Bracketed keys sit among the private-use keys with no effect on one another. The
            // inserted markup holds neither brackets nor private-use characters, so no step can
            // match text put in by an earlier step. Within this method the order of steps decides
            // only the class numbering, not which text gets replaced.
            s = s.Replace("[红包]", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"红包\" type=\"emoji\" class=\"face ssemoji2-5\">红包</a> </span>");
            s = s.Replace("[鸡]", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"鸡\" type=\"emoji\" class=\"face ssemoji2-6\">鸡</a> </span>");
            s = s.Replace("\uE056", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"开心\" type=\"emoji\" class=\"face ssemoji2-7\">开心</a> </span>");
            s = s.Replace("\uE057", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"大笑\" type=\"emoji\" class=\"face ssemoji2-8\">大笑</a> </span>");
            s = s.Replace("\uE414", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"热情\" type=\"emoji\" class=\"face ssemoji2-9\">热情</a> </span>");
            s = s.Replace("\uE405", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"眨眼\" type=\"emoji\" class=\"face ssemoji2-10\">眨眼</a> </span>");
            s = s.Replace("\uE106", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"色\" type=\"emoji\" class=\"face ssemoji2-11\">色</a> </span>");
            s = s.Replace("\uE418", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"接吻\" type=\"emoji\" class=\"face ssemoji2-12\">接吻</a> </span>");
            s = s.Replace("\uE417", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"亲吻\" type=\"emoji\" class=\"face ssemoji2-13\">亲吻</a> </span>");
            s = s.Replace("\uE404", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"露齿笑\" type=\"emoji\" class=\"face ssemoji2-14\">露齿笑</a> </span>");
            s = s.Replace("\uE40A", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"满意\" type=\"emoji\" class=\"face ssemoji2-15\">满意</a> </span>");
            // k=30 starts row three: 30/15+1=3 and 30%15+1=1, giving ssemoji3-1.
            s = s.Replace("\uE105", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"戏弄\" type=\"emoji\" class=\"face ssemoji3-1\">戏弄</a> </span>");
            s = s.Replace("\uE402", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"得意\" type=\"emoji\" class=\"face ssemoji3-2\">得意</a> </span>");
            s = s.Replace("\uE108", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"汗\" type=\"emoji\" class=\"face ssemoji3-3\">汗</a> </span>");
            s = s.Replace("\uE058", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"低落\" type=\"emoji\" class=\"face ssemoji3-4\">低落</a> </span>");
            s = s.Replace("\uE407", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"呸\" type=\"emoji\" class=\"face ssemoji3-5\">呸</a> </span>");
            s = s.Replace("\uE401", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"焦虑\" type=\"emoji\" class=\"face ssemoji3-6\">焦虑</a> </span>");
            s = s.Replace("\uE40F", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"担心\" type=\"emoji\" class=\"face ssemoji3-7\">担心</a> </span>");
            s = s.Replace("\uE40B", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"震惊\" type=\"emoji\" class=\"face ssemoji3-8\">震惊</a> </span>");
            s = s.Replace("\uE406", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"悔恨\" type=\"emoji\" class=\"face ssemoji3-9\">悔恨</a> </span>");
            s = s.Replace("\uE413", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"眼泪\" type=\"emoji\" class=\"face ssemoji3-10\">眼泪</a> </span>");
            s = s.Replace("\uE411", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"哭\" type=\"emoji\" class=\"face ssemoji3-11\">哭</a> </span>");
            s = s.Replace("\uE410", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"晕\" type=\"emoji\" class=\"face ssemoji3-12\">晕</a> </span>");
            s = s.Replace("\uE059", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"心烦\" type=\"emoji\" class=\"face ssemoji3-13\">心烦</a> </span>");
            s = s.Replace("\uE416", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"生气\" type=\"emoji\" class=\"face ssemoji3-14\">生气</a> </span>");
            s = s.Replace("\uE408", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"睡觉\" type=\"emoji\" class=\"face ssemoji3-15\">睡觉</a> </span>");
            // k=45 starts row four: 45/15+1=4 and 45%15+1=1, giving ssemoji4-1.
            s = s.Replace("\uE11A", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"恶魔\" type=\"emoji\" class=\"face ssemoji4-1\">恶魔</a> </span>");
            s = s.Replace("\uE10C", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"外星人\" type=\"emoji\" class=\"face ssemoji4-2\">外星人</a> </span>");
            // The private-use keys are single chars that never occur in the inserted markup. A
            // string that went through this method once has none left, and a second pass leaves it
            // unchanged.
            s = s.Replace("\uE022", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"心\" type=\"emoji\" class=\"face ssemoji4-3\">心</a> </span>");
            s = s.Replace("\uE023", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"心碎\" type=\"emoji\" class=\"face ssemoji4-4\">心碎</a> </span>");
            s = s.Replace("\uE329", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"丘比特\" type=\"emoji\" class=\"face ssemoji4-5\">丘比特</a> </span>");
            s = s.Replace("\uE32E", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"闪烁\" type=\"emoji\" class=\"face ssemoji4-6\">闪烁</a> </span>");
            s = s.Replace("\uE335", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"星星\" type=\"emoji\" class=\"face ssemoji4-7\">星星</a> </span>");
            s = s.Replace("\uE337", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"叹号\" type=\"emoji\" class=\"face ssemoji4-8\">叹号</a> </span>");
            s = s.Replace("\uE336", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"问号\" type=\"emoji\" class=\"face ssemoji4-9\">问号</a> </span>");
            s = s.Replace("\uE13C", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"睡着\" type=\"emoji\" class=\"face ssemoji4-10\">睡着</a> </span>");
            s = s.Replace("\uE331", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"水滴\" type=\"emoji\" class=\"face ssemoji4-11\">水滴</a> </span>");
            s = s.Replace("\uE03E", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"音乐\" type=\"emoji\" class=\"face ssemoji4-12\">音乐</a> </span>");
            s = s.Replace("\uE11D", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"火\" type=\"emoji\" class=\"face ssemoji4-13\">火</a> </span>");
            s = s.Replace("\uE05A", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"便便\" type=\"emoji\" class=\"face ssemoji4-14\">便便</a> </span>");
            s = s.Replace("\uE00E", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"强\" type=\"emoji\" class=\"face ssemoji4-15\">强</a> </span>");
            // k=60 starts row five: 60/15+1=5 and 60%15+1=1, giving ssemoji5-1. The title 弱 also
            // occurs in ReplaceQQFace as the bracketed key [弱]; the two methods react to different
            // input for the same word.
            s = s.Replace("\uE421", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"弱\" type=\"emoji\" class=\"face ssemoji5-1\">弱</a> </span>");
            s = s.Replace("\uE00D", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"拳头\" type=\"emoji\" class=\"face ssemoji5-2\">拳头</a> </span>");
            s = s.Replace("\uE011", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"胜利\" type=\"emoji\" class=\"face ssemoji5-3\">胜利</a> </span>");
            s = s.Replace("\uE22E", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"上\" type=\"emoji\" class=\"face ssemoji5-4\">上</a> </span>");
            s = s.Replace("\uE22F", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"下\" type=\"emoji\" class=\"face ssemoji5-5\">下</a> </span>");
            s = s.Replace("\uE231", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"右\" type=\"emoji\" class=\"face ssemoji5-6\">右</a> </span>");
            s = s.Replace("\uE230", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"左\" type=\"emoji\" class=\"face ssemoji5-7\">左</a> </span>");
            s = s.Replace("\uE00F", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"第一\" type=\"emoji\" class=\"face ssemoji5-8\">第一</a> </span>");
            s = s.Replace("\uE111", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"吻\" type=\"emoji\" class=\"face ssemoji5-9\">吻</a> </span>");
            s = s.Replace("\uE425", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"热恋\" type=\"emoji\" class=\"face ssemoji5-10\">热恋</a> </span>");
            s = s.Replace("\uE001", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"男孩\" type=\"emoji\" class=\"face ssemoji5-11\">男孩</a> </span>");
            s = s.Replace("\uE002", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"女孩\" type=\"emoji\" class=\"face ssemoji5-12\">女孩</a> </span>");
            s = s.Replace("\uE005", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"女士\" type=\"emoji\" class=\"face ssemoji5-13\">女士</a> </span>");
            s = s.Replace("\uE004", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"男士\" type=\"emoji\" class=\"face ssemoji5-14\">男士</a> </span>");
            s = s.Replace("\uE04E", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"天使\" type=\"emoji\" class=\"face ssemoji5-15\">天使</a> </span>");
            // k=75 starts row six: 75/15+1=6 and 75%15+1=1, giving ssemoji6-1.
            s = s.Replace("\uE11C", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"骷髅\" type=\"emoji\" class=\"face ssemoji6-1\">骷髅</a> </span>");
            s = s.Replace("\uE003", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"红唇\" type=\"emoji\" class=\"face ssemoji6-2\">红唇</a> </span>");
            s = s.Replace("\uE04A", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"太阳\" type=\"emoji\" class=\"face ssemoji6-3\">太阳</a> </span>");
            s = s.Replace("\uE04B", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"下雨\" type=\"emoji\" class=\"face ssemoji6-4\">下雨</a> </span>");
            s = s.Replace("\uE049", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"多云\" type=\"emoji\" class=\"face ssemoji6-5\">多云</a> </span>");
            s = s.Replace("\uE048", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"雪人\" type=\"emoji\" class=\"face ssemoji6-6\">雪人</a> </span>");
            s = s.Replace("\uE04C", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"月亮\" type=\"emoji\" class=\"face ssemoji6-7\">月亮</a> </span>");
            s = s.Replace("\uE13D", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"闪电\" type=\"emoji\" class=\"face ssemoji6-8\">闪电</a> </span>");
            s = s.Replace("\uE43E", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"海浪\" type=\"emoji\" class=\"face ssemoji6-9\">海浪</a> </span>");
            s = s.Replace("\uE04F", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"猫\" type=\"emoji\" class=\"face ssemoji6-10\">猫</a> </span>");
            s = s.Replace("\uE052", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"小狗\" type=\"emoji\" class=\"face ssemoji6-11\">小狗</a> </span>");
            s = s.Replace("\uE053", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"老鼠\" type=\"emoji\" class=\"face ssemoji6-12\">老鼠</a> </span>");
            s = s.Replace("\uE524", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"仓鼠\" type=\"emoji\" class=\"face ssemoji6-13\">仓鼠</a> </span>");
            s = s.Replace("\uE52C", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"兔子\" type=\"emoji\" class=\"face ssemoji6-14\">兔子</a> </span>");
            s = s.Replace("\uE52A", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"狗\" type=\"emoji\" class=\"face ssemoji6-15\">狗</a> </span>");
            // k=90 starts row seven: 90/15+1=7 and 90%15+1=1, giving ssemoji7-1.
            s = s.Replace("\uE531", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"青蛙\" type=\"emoji\" class=\"face ssemoji7-1\">青蛙</a> </span>");
            s = s.Replace("\uE050", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"老虎\" type=\"emoji\" class=\"face ssemoji7-2\">老虎</a> </span>");
            s = s.Replace("\uE527", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"考拉\" type=\"emoji\" class=\"face ssemoji7-3\">考拉</a> </span>");
            s = s.Replace("\uE051", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"熊\" type=\"emoji\" class=\"face ssemoji7-4\">熊</a> </span>");
            s = s.Replace("\uE10B", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"猪\" type=\"emoji\" class=\"face ssemoji7-5\">猪</a> </span>");
            s = s.Replace("\uE52B", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"牛\" type=\"emoji\" class=\"face ssemoji7-6\">牛</a> </span>");
            s = s.Replace("\uE52F", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"野猪\" type=\"emoji\" class=\"face ssemoji7-7\">野猪</a> </span>");
            s = s.Replace("\uE109", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"猴子\" type=\"emoji\" class=\"face ssemoji7-8\">猴子</a> </span>");
            s = s.Replace("\uE01A", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"马\" type=\"emoji\" class=\"face ssemoji7-9\">马</a> </span>");
            s = s.Replace("\uE52D", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"蛇\" type=\"emoji\" class=\"face ssemoji7-10\">蛇</a> </span>");
            s = s.Replace("\uE521", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"鸽子\" type=\"emoji\" class=\"face ssemoji7-11\">鸽子</a> </span>");
            // Second entry titled 鸡, this one keyed by a private-use character. It gets
            // ssemoji7-12 because it is the thirteenth entry of row seven (k=101).
            s = s.Replace("\uE52E", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"鸡\" type=\"emoji\" class=\"face ssemoji7-12\">鸡</a> </span>");
            s = s.Replace("\uE055", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"企鹅\" type=\"emoji\" class=\"face ssemoji7-13\">企鹅</a> </span>");
            s = s.Replace("\uE525", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"毛虫\" type=\"emoji\" class=\"face ssemoji7-14\">毛虫</a> </span>");
            s = s.Replace("\uE10A", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"章鱼\" type=\"emoji\" class=\"face ssemoji7-15\">章鱼</a> </span>");
            // k=105 starts row eight: 105/15+1=8 and 105%15+1=1, giving ssemoji8-1.
            s = s.Replace("\uE522", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"鱼\" type=\"emoji\" class=\"face ssemoji8-1\">鱼</a> </span>");
            s = s.Replace("\uE054", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"鲸鱼\" type=\"emoji\" class=\"face ssemoji8-2\">鲸鱼</a> </span>");
            s = s.Replace("\uE520", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"海豚\" type=\"emoji\" class=\"face ssemoji8-3\">海豚</a> </span>");
            s = s.Replace("\uE032", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"玫瑰\" type=\"emoji\" class=\"face ssemoji8-4\">玫瑰</a> </span>");
            s = s.Replace("\uE303", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"花\" type=\"emoji\" class=\"face ssemoji8-5\">花</a> </span>");
            s = s.Replace("\uE307", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"棕榈树\" type=\"emoji\" class=\"face ssemoji8-6\">棕榈树</a> </span>");
            s = s.Replace("\uE308", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"仙人掌\" type=\"emoji\" class=\"face ssemoji8-7\">仙人掌</a> </span>");
            // Second entry titled 礼物. At k=112 it falls in row 112/15+1=8, column 112%15+1=8, so
            // ssemoji8-8, while the earlier 礼物 is ssemoji2-4.
            s = s.Replace("\uE437", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"礼物\" type=\"emoji\" class=\"face ssemoji8-8\">礼物</a> </span>");
            s = s.Replace("\uE445", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"南瓜灯\" type=\"emoji\" class=\"face ssemoji8-9\">南瓜灯</a> </span>");
            s = s.Replace("\uE448", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"圣诞老人\" type=\"emoji\" class=\"face ssemoji8-10\">圣诞老人</a> </span>");
            s = s.Replace("\uE033", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"圣诞树\" type=\"emoji\" class=\"face ssemoji8-11\">圣诞树</a> </span>");
            s = s.Replace("\uE325", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"铃\" type=\"emoji\" class=\"face ssemoji8-12\">铃</a> </span>");
            s = s.Replace("\uE310", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"气球\" type=\"emoji\" class=\"face ssemoji8-13\">气球</a> </span>");
            // Titles can be Latin text, as CD here and O, X further down. None of them is
            // bracketed, so they are not keys for either method, and the inserted text is left
            // alone by any later pass.
            s = s.Replace("\uE126", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"CD\" type=\"emoji\" class=\"face ssemoji8-14\">CD</a> </span>");
            s = s.Replace("\uE008", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"相机\" type=\"emoji\" class=\"face ssemoji8-15\">相机</a> </span>");
            // k=120 starts row nine: 120/15+1=9 and 120%15+1=1, giving ssemoji9-1.
            s = s.Replace("\uE03D", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"录像机\" type=\"emoji\" class=\"face ssemoji9-1\">录像机</a> </span>");
            s = s.Replace("\uE00C", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"电脑\" type=\"emoji\" class=\"face ssemoji9-2\">电脑</a> </span>");
            s = s.Replace("\uE12A", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"电视\" type=\"emoji\" class=\"face ssemoji9-3\">电视</a> </span>");
            s = s.Replace("\uE009", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"电话\" type=\"emoji\" class=\"face ssemoji9-4\">电话</a> </span>");
            s = s.Replace("\uE145", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"解锁\" type=\"emoji\" class=\"face ssemoji9-5\">解锁</a> </span>");
            s = s.Replace("\uE144", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"锁\" type=\"emoji\" class=\"face ssemoji9-6\">锁</a> </span>");
            s = s.Replace("\uE03F", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"钥匙\" type=\"emoji\" class=\"face ssemoji9-7\">钥匙</a> </span>");
            s = s.Replace("\uE116", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"成交\" type=\"emoji\" class=\"face ssemoji9-8\">成交</a> </span>");
            s = s.Replace("\uE10F", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"灯泡\" type=\"emoji\" class=\"face ssemoji9-9\">灯泡</a> </span>");
            s = s.Replace("\uE101", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"邮箱\" type=\"emoji\" class=\"face ssemoji9-10\">邮箱</a> </span>");
            s = s.Replace("\uE13F", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"浴缸\" type=\"emoji\" class=\"face ssemoji9-11\">浴缸</a> </span>");
            s = s.Replace("\uE12F", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"钱\" type=\"emoji\" class=\"face ssemoji9-12\">钱</a> </span>");
            s = s.Replace("\uE311", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"炸弹\" type=\"emoji\" class=\"face ssemoji9-13\">炸弹</a> </span>");
            s = s.Replace("\uE113", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"手枪\" type=\"emoji\" class=\"face ssemoji9-14\">手枪</a> </span>");
            s = s.Replace("\uE30F", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"药丸\" type=\"emoji\" class=\"face ssemoji9-15\">药丸</a> </span>");
            // k=135 starts row ten: 135/15+1=10 and 135%15+1=1, giving ssemoji10-1. From here the
            // row number has two digits. CSS class selectors compare whole class tokens, so
            // ssemoji10-1 and ssemoji1-1 never match each other.
            s = s.Replace("\uE42B", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"橄榄球\" type=\"emoji\" class=\"face ssemoji10-1\">橄榄球</a> </span>");
            s = s.Replace("\uE42A", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"篮球\" type=\"emoji\" class=\"face ssemoji10-2\">篮球</a> </span>");
            s = s.Replace("\uE018", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"足球\" type=\"emoji\" class=\"face ssemoji10-3\">足球</a> </span>");
            s = s.Replace("\uE016", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"棒球\" type=\"emoji\" class=\"face ssemoji10-4\">棒球</a> </span>");
            s = s.Replace("\uE014", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"高尔夫\" type=\"emoji\" class=\"face ssemoji10-5\">高尔夫</a> </span>");
            s = s.Replace("\uE131", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"奖杯\" type=\"emoji\" class=\"face ssemoji10-6\">奖杯</a> </span>");
            s = s.Replace("\uE12B", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"入侵者\" type=\"emoji\" class=\"face ssemoji10-7\">入侵者</a> </span>");
            s = s.Replace("\uE03C", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"唱歌\" type=\"emoji\" class=\"face ssemoji10-8\">唱歌</a> </span>");
            s = s.Replace("\uE041", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"吉他\" type=\"emoji\" class=\"face ssemoji10-9\">吉他</a> </span>");
            s = s.Replace("\uE322", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"比基尼\" type=\"emoji\" class=\"face ssemoji10-10\">比基尼</a> </span>");
            s = s.Replace("\uE10E", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"皇冠\" type=\"emoji\" class=\"face ssemoji10-11\">皇冠</a> </span>");
            s = s.Replace("\uE43C", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"雨伞\" type=\"emoji\" class=\"face ssemoji10-12\">雨伞</a> </span>");
            s = s.Replace("\uE323", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"手提包\" type=\"emoji\" class=\"face ssemoji10-13\">手提包</a> </span>");
            s = s.Replace("\uE31C", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"口红\" type=\"emoji\" class=\"face ssemoji10-14\">口红</a> </span>");
            s = s.Replace("\uE034", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"戒指\" type=\"emoji\" class=\"face ssemoji10-15\">戒指</a> </span>");
            // k=150 starts row eleven: 150/15+1=11 and 150%15+1=1, giving ssemoji11-1.
            s = s.Replace("\uE035", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"砖石\" type=\"emoji\" class=\"face ssemoji11-1\">砖石</a> </span>");
            s = s.Replace("\uE045", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"咖啡\" type=\"emoji\" class=\"face ssemoji11-2\">咖啡</a> </span>");
            s = s.Replace("\uE047", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"啤酒\" type=\"emoji\" class=\"face ssemoji11-3\">啤酒</a> </span>");
            s = s.Replace("\uE30C", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"干杯\" type=\"emoji\" class=\"face ssemoji11-4\">干杯</a> </span>");
            s = s.Replace("\uE044", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"鸡尾酒\" type=\"emoji\" class=\"face ssemoji11-5\">鸡尾酒</a> </span>");
            s = s.Replace("\uE120", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"汉堡\" type=\"emoji\" class=\"face ssemoji11-6\">汉堡</a> </span>");
            s = s.Replace("\uE33B", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"薯条\" type=\"emoji\" class=\"face ssemoji11-7\">薯条</a> </span>");
            s = s.Replace("\uE33F", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"意面\" type=\"emoji\" class=\"face ssemoji11-8\">意面</a> </span>");
            s = s.Replace("\uE344", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"寿司\" type=\"emoji\" class=\"face ssemoji11-9\">寿司</a> </span>");
            s = s.Replace("\uE340", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"面条\" type=\"emoji\" class=\"face ssemoji11-10\">面条</a> </span>");
            s = s.Replace("\uE147", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"煎蛋\" type=\"emoji\" class=\"face ssemoji11-11\">煎蛋</a> </span>");
            s = s.Replace("\uE33A", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"冰激凌\" type=\"emoji\" class=\"face ssemoji11-12\">冰激凌</a> </span>");
            s = s.Replace("\uE34B", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"蛋糕\" type=\"emoji\" class=\"face ssemoji11-13\">蛋糕</a> </span>");
            s = s.Replace("\uE345", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"苹果\" type=\"emoji\" class=\"face ssemoji11-14\">苹果</a> </span>");
            s = s.Replace("\uE01D", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"飞机\" type=\"emoji\" class=\"face ssemoji11-15\">飞机</a> </span>");
            // k=165 starts row twelve: 165/15+1=12 and 165%15+1=1, giving ssemoji12-1. This row is
            // only partly filled.
            s = s.Replace("\uE10D", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"火箭\" type=\"emoji\" class=\"face ssemoji12-1\">火箭</a> </span>");
            s = s.Replace("\uE136", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"自行车\" type=\"emoji\" class=\"face ssemoji12-2\">自行车</a> </span>");
            s = s.Replace("\uE435", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"高铁\" type=\"emoji\" class=\"face ssemoji12-3\">高铁</a> </span>");
            s = s.Replace("\uE252", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"警告\" type=\"emoji\" class=\"face ssemoji12-4\">警告</a> </span>");
            s = s.Replace("\uE132", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"旗\" type=\"emoji\" class=\"face ssemoji12-5\">旗</a> </span>");
            s = s.Replace("\uE138", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"男人\" type=\"emoji\" class=\"face ssemoji12-6\">男人</a> </span>");
            s = s.Replace("\uE139", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"女人\" type=\"emoji\" class=\"face ssemoji12-7\">女人</a> </span>");
            // The anchor text here is the single letter O, and the next entry's text is X. In the
            // converted message they read as ordinary letters apart from the surrounding markup
            // and class.
            s = s.Replace("\uE332", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"O\" type=\"emoji\" class=\"face ssemoji12-8\">O</a> </span>");
            s = s.Replace("\uE333", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"X\" type=\"emoji\" class=\"face ssemoji12-9\">X</a> </span>");
            s = s.Replace("\uE24E", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"版权\" type=\"emoji\" class=\"face ssemoji12-10\">版权</a> </span>");
            s = s.Replace("\uE24F", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"注册商标\" type=\"emoji\" class=\"face ssemoji12-11\">注册商标</a> </span>");
            // Final entry: k=176 gives 176/15+1=12 and 176%15+1=12, so ssemoji12-12. Row twelve
            // holds twelve of its fifteen slots. An entry added after this one would continue the
            // pattern as ssemoji12-13.
            s = s.Replace("\uE537", "<span class=\"emoji_face\"><a style='display:inline-block;vertical-align:middle;float:none' title=\"商标\" type=\"emoji\" class=\"face ssemoji12-12\">商标</a> </span>");
            // Returns the string after the last step. When no key occurs, its content equals the
            // input. Because later steps cannot match what earlier ones inserted, the result is
            // the same as replacing every key at once. Nothing is escaped or trimmed, so text
            // around the tokens keeps its exact characters.
            return s;
        }

        /// <summary>
        /// 替换QQ表情
        /// </summary>
        public static string ReplaceQQFace(string s)
        {

            // Runs 105 steps, each an ordinal String.Replace of one bracketed name, in the same
            // rebind-and-scan way as RepaceEmojo. A null s throws NullReferenceException at this
            // first call. The class suffix is the zero-based position of the entry: [微笑] is entry
            // 0 and gets qqface0. Worked example: "好[微笑][微笑]" becomes 好 followed by two identical
            // qq_face spans, each holding an anchor whose title and text are 微笑.
            s = s.Replace("[微笑]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='微笑' type='qq' class=' face qqface0'>微笑</a></span>");
            // All markup here uses single quotes. It leaves a space before the > that closes the
            // opening span tag, starts the anchor class with a space (" face qqfaceN") and has no
            // space after </a>. So it differs character for character from RepaceEmojo's markup
            // even where a title is the same word.
            s = s.Replace("[撇嘴]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='撇嘴' type='qq' class=' face qqface1'>撇嘴</a></span>");
            // RepaceEmojo also has an entry titled 色 (ssemoji2-11), but its key is a private-use
            // character. The bracketed text [色] is converted only by this method. The same split
            // holds for [得意], [晕], [骷髅], [啤酒], [篮球], [足球], [便便], [月亮], [太阳], [礼物], [强], [弱], [胜利]
            // and [拳头].
            s = s.Replace("[色]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='色' type='qq' class=' face qqface2'>色</a></span>");
            s = s.Replace("[发呆]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='发呆' type='qq' class=' face qqface3'>发呆</a></span>");
            s = s.Replace("[得意]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='得意' type='qq' class=' face qqface4'>得意</a></span>");
            s = s.Replace("[流泪]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='流泪' type='qq' class=' face qqface5'>流泪</a></span>");
            s = s.Replace("[害羞]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='害羞' type='qq' class=' face qqface6'>害羞</a></span>");
            s = s.Replace("[闭嘴]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='闭嘴' type='qq' class=' face qqface7'>闭嘴</a></span>");
            // [睡] and other one-character names need their brackets like every key, so a bare 睡 in
            // running text stays as it is. A key is matched only with nothing between the brackets
            // but the name.
            s = s.Replace("[睡]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='睡' type='qq' class=' face qqface8'>睡</a></span>");
            s = s.Replace("[大哭]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='大哭' type='qq' class=' face qqface9'>大哭</a></span>");
            s = s.Replace("[尴尬]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='尴尬' type='qq' class=' face qqface10'>尴尬</a></span>");
            s = s.Replace("[发怒]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='发怒' type='qq' class=' face qqface11'>发怒</a></span>");
            s = s.Replace("[调皮]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='调皮' type='qq' class=' face qqface12'>调皮</a></span>");
            s = s.Replace("[呲牙]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='呲牙' type='qq' class=' face qqface13'>呲牙</a></span>");
            s = s.Replace("[惊讶]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='惊讶' type='qq' class=' face qqface14'>惊讶</a></span>");
            s = s.Replace("[难过]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='难过' type='qq' class=' face qqface15'>难过</a></span>");
            s = s.Replace("[酷]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='酷' type='qq' class=' face qqface16'>酷</a></span>");
            s = s.Replace("[冷汗]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='冷汗' type='qq' class=' face qqface17'>冷汗</a></span>");
            s = s.Replace("[抓狂]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='抓狂' type='qq' class=' face qqface18'>抓狂</a></span>");
            s = s.Replace("[吐]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='吐' type='qq' class=' face qqface19'>吐</a></span>");
            s = s.Replace("[偷笑]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='偷笑' type='qq' class=' face qqface20'>偷笑</a></span>");
            s = s.Replace("[愉快]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='愉快' type='qq' class=' face qqface21'>愉快</a></span>");
            s = s.Replace("[白眼]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='白眼' type='qq' class=' face qqface22'>白眼</a></span>");
            s = s.Replace("[傲慢]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='傲慢' type='qq' class=' face qqface23'>傲慢</a></span>");
            s = s.Replace("[饥饿]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='饥饿' type='qq' class=' face qqface24'>饥饿</a></span>");
            s = s.Replace("[困]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='困' type='qq' class=' face qqface25'>困</a></span>");
            s = s.Replace("[惊恐]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='惊恐' type='qq' class=' face qqface26'>惊恐</a></span>");
            s = s.Replace("[流汗]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='流汗' type='qq' class=' face qqface27'>流汗</a></span>");
            s = s.Replace("[憨笑]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='憨笑' type='qq' class=' face qqface28'>憨笑</a></span>");
            s = s.Replace("[悠闲]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='悠闲' type='qq' class=' face qqface29'>悠闲</a></span>");
            s = s.Replace("[奋斗]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='奋斗' type='qq' class=' face qqface30'>奋斗</a></span>");
            s = s.Replace("[咒骂]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='咒骂' type='qq' class=' face qqface31'>咒骂</a></span>");
            s = s.Replace("[疑问]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='疑问' type='qq' class=' face qqface32'>疑问</a></span>");
            s = s.Replace("[嘘]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='嘘' type='qq' class=' face qqface33'>嘘</a></span>");
            // The inserted markup has no square brackets, so no step here can match text produced
            // by an earlier step. The order of entries affects only the qqface numbering, not
            // which parts of the input are replaced.
            s = s.Replace("[晕]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='晕' type='qq' class=' face qqface34'>晕</a></span>");
            s = s.Replace("[疯了]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='疯了' type='qq' class=' face qqface35'>疯了</a></span>");
            s = s.Replace("[衰]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='衰' type='qq' class=' face qqface36'>衰</a></span>");
            s = s.Replace("[骷髅]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='骷髅' type='qq' class=' face qqface37'>骷髅</a></span>");
            s = s.Replace("[敲打]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='敲打' type='qq' class=' face qqface38'>敲打</a></span>");
            s = s.Replace("[再见]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='再见' type='qq' class=' face qqface39'>再见</a></span>");
            s = s.Replace("[擦汗]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='擦汗' type='qq' class=' face qqface40'>擦汗</a></span>");
            s = s.Replace("[抠鼻]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='抠鼻' type='qq' class=' face qqface41'>抠鼻</a></span>");
            s = s.Replace("[鼓掌]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='鼓掌' type='qq' class=' face qqface42'>鼓掌</a></span>");
            s = s.Replace("[糗大了]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='糗大了' type='qq' class=' face qqface43'>糗大了</a></span>");
            s = s.Replace("[坏笑]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='坏笑' type='qq' class=' face qqface44'>坏笑</a></span>");
            s = s.Replace("[左哼哼]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='左哼哼' type='qq' class=' face qqface45'>左哼哼</a></span>");
            s = s.Replace("[右哼哼]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='右哼哼' type='qq' class=' face qqface46'>右哼哼</a></span>");
            s = s.Replace("[哈欠]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='哈欠' type='qq' class=' face qqface47'>哈欠</a></span>");
            s = s.Replace("[鄙视]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='鄙视' type='qq' class=' face qqface48'>鄙视</a></span>");
            s = s.Replace("[委屈]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='委屈' type='qq' class=' face qqface49'>委屈</a></span>");
            s = s.Replace("[快哭了]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='快哭了' type='qq' class=' face qqface50'>快哭了</a></span>");
            s = s.Replace("[阴险]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='阴险' type='qq' class=' face qqface51'>阴险</a></span>");
            s = s.Replace("[亲亲]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='亲亲' type='qq' class=' face qqface52'>亲亲</a></span>");
            s = s.Replace("[吓]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='吓' type='qq' class=' face qqface53'>吓</a></span>");
            s = s.Replace("[可怜]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='可怜' type='qq' class=' face qqface54'>可怜</a></span>");
            // [菜刀] is entry 55 and gets qqface55. The shorter key [刀] further down (qqface71)
            // cannot match inside it, because that key needs [ directly before 刀. So a message
            // with [菜刀] becomes one span, never a stray 菜 plus a knife span.
            s = s.Replace("[菜刀]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='菜刀' type='qq' class=' face qqface55'>菜刀</a></span>");
            s = s.Replace("[西瓜]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='西瓜' type='qq' class=' face qqface56'>西瓜</a></span>");
            // [啤酒] shares its title with the RepaceEmojo entry ssemoji11-3, which is keyed by a
            // private-use character instead. A message can hold both forms, and each is converted
            // only by its own method.
            s = s.Replace("[啤酒]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='啤酒' type='qq' class=' face qqface57'>啤酒</a></span>");
            s = s.Replace("[篮球]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='篮球' type='qq' class=' face qqface58'>篮球</a></span>");
            s = s.Replace("[乒乓]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='乒乓' type='qq' class=' face qqface59'>乒乓</a></span>");
            s = s.Replace("[咖啡]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='咖啡' type='qq' class=' face qqface60'>咖啡</a></span>");
            s = s.Replace("[饭]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='饭' type='qq' class=' face qqface61'>饭</a></span>");
            s = s.Replace("[猪头]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='猪头' type='qq' class=' face qqface62'>猪头</a></span>");
            s = s.Replace("[玫瑰]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='玫瑰' type='qq' class=' face qqface63'>玫瑰</a></span>");
            s = s.Replace("[凋谢]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='凋谢' type='qq' class=' face qqface64'>凋谢</a></span>");
            s = s.Replace("[嘴唇]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='嘴唇' type='qq' class=' face qqface65'>嘴唇</a></span>");
            s = s.Replace("[爱心]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='爱心' type='qq' class=' face qqface66'>爱心</a></span>");
            s = s.Replace("[心碎]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='心碎' type='qq' class=' face qqface67'>心碎</a></span>");
            s = s.Replace("[蛋糕]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='蛋糕' type='qq' class=' face qqface68'>蛋糕</a></span>");
            s = s.Replace("[闪电]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='闪电' type='qq' class=' face qqface69'>闪电</a></span>");
            s = s.Replace("[炸弹]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='炸弹' type='qq' class=' face qqface70'>炸弹</a></span>");
            // Entry 71, qqface71. In a string such as "[菜刀][刀]", each bracketed group is replaced
            // by its own span.
            s = s.Replace("[刀]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='刀' type='qq' class=' face qqface71'>刀</a></span>");
            s = s.Replace("[足球]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='足球' type='qq' class=' face qqface72'>足球</a></span>");
            s = s.Replace("[瓢虫]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='瓢虫' type='qq' class=' face qqface73'>瓢虫</a></span>");
            s = s.Replace("[便便]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='便便' type='qq' class=' face qqface74'>便便</a></span>");
            s = s.Replace("[月亮]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='月亮' type='qq' class=' face qqface75'>月亮</a></span>");
            s = s.Replace("[太阳]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='太阳' type='qq' class=' face qqface76'>太阳</a></span>");
            s = s.Replace("[礼物]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='礼物' type='qq' class=' face qqface77'>礼物</a></span>");
            s = s.Replace("[拥抱]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='拥抱' type='qq' class=' face qqface78'>拥抱</a></span>");
            // [强] is entry 79 and becomes qqface79. RepaceEmojo's 强 is reached only through a
            // private-use character and ends up as ssemoji4-15, so the visible word can come from
            // two different sprites.
            s = s.Replace("[强]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='强' type='qq' class=' face qqface79'>强</a></span>");
            s = s.Replace("[弱]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='弱' type='qq' class=' face qqface80'>弱</a></span>");
            s = s.Replace("[握手]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='握手' type='qq' class=' face qqface81'>握手</a></span>");
            s = s.Replace("[胜利]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='胜利' type='qq' class=' face qqface82'>胜利</a></span>");
            s = s.Replace("[抱拳]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='抱拳' type='qq' class=' face qqface83'>抱拳</a></span>");
            s = s.Replace("[勾引]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='勾引' type='qq' class=' face qqface84'>勾引</a></span>");
            s = s.Replace("[拳头]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='拳头' type='qq' class=' face qqface85'>拳头</a></span>");
            s = s.Replace("[差劲]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='差劲' type='qq' class=' face qqface86'>差劲</a></span>");
            s = s.Replace("[爱你]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='爱你' type='qq' class=' face qqface87'>爱你</a></span>");
            // Latin keys are matched case-sensitively under ordinal comparison. Only [NO] and [OK]
            // in upper case become qqface88 and qqface89; "[no]" or "[Ok]" pass through as typed.
            s = s.Replace("[NO]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='NO' type='qq' class=' face qqface88'>NO</a></span>");
            s = s.Replace("[OK]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='OK' type='qq' class=' face qqface89'>OK</a></span>");
            s = s.Replace("[爱情]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='爱情' type='qq' class=' face qqface90'>爱情</a></span>");
            s = s.Replace("[飞吻]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='飞吻' type='qq' class=' face qqface91'>飞吻</a></span>");
            s = s.Replace("[跳跳]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='跳跳' type='qq' class=' face qqface92'>跳跳</a></span>");
            s = s.Replace("[发抖]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='发抖' type='qq' class=' face qqface93'>发抖</a></span>");
            s = s.Replace("[怄火]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='怄火' type='qq' class=' face qqface94'>怄火</a></span>");
            s = s.Replace("[转圈]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='转圈' type='qq' class=' face qqface95'>转圈</a></span>");
            s = s.Replace("[磕头]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='磕头' type='qq' class=' face qqface96'>磕头</a></span>");
            s = s.Replace("[回头]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='回头' type='qq' class=' face qqface97'>回头</a></span>");
            s = s.Replace("[跳绳]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='跳绳' type='qq' class=' face qqface98'>跳绳</a></span>");
            s = s.Replace("[投降]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='投降' type='qq' class=' face qqface99'>投降</a></span>");
            // [激动] is entry 100, the first three-digit suffix. Class selectors compare whole class
            // tokens, so qqface100 is never confused with qqface10.
            s = s.Replace("[激动]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='激动' type='qq' class=' face qqface100'>激动</a></span>");
            s = s.Replace("[乱舞]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='乱舞' type='qq' class=' face qqface101'>乱舞</a></span>");
            s = s.Replace("[献吻]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='献吻' type='qq' class=' face qqface102'>献吻</a></span>");
            s = s.Replace("[左太极]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='左太极' type='qq' class=' face qqface103'>左太极</a></span>");
            // Last entry, position 104, so qqface104. A new name added after it would take
            // qqface105.
            s = s.Replace("[右太极]", "<span class='qq_face' ><a style='display:inline-block;vertical-align:middle;float:none' title='右太极' type='qq' class=' face qqface104'>右太极</a></span>");
            // Returns the converted string. Unknown bracketed text such as "[foo]", stray single
            // brackets and all other characters pass through unchanged. Because no inserted markup
            // contains a square bracket, calling this method again on its own result changes
            // nothing.
            return s;
        }
    }
}
