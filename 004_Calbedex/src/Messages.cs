/*
 * Builds and renders user-facing messages from resource text looked up by integer key. Messages
 * exposes many shared, argument-free FormattedMessage fields. It also has factory methods that
 * pair a looked-up template with caller values, and composite factories that join several messages
 * with a looked-up separator. A FormattedMessage holds a template and an argument array. Describe
 * renders it through TextFormatter.Translate, and Format renders it through string.Format after a
 * newline-token substitution. CompositeMessage holds a deferred sequence of parts and renders each
 * part the same way before joining the results, so nothing is evaluated until Describe, Format or
 * IsEmpty is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Validation.VersionValidation;

/// <summary>
/// Static initializers run once, in declaration order, when the type is first used; if any lookup
/// throws there, the language reports it as a type initialization failure for the whole class, not
/// just for one field.
/// </summary>
public sealed class Messages
{
    /// <summary>
    /// Each field takes the text returned for its key and converts it through the implicit string
    /// operator of FormattedMessage, so it carries an empty argument array. Format then returns
    /// that text with only the newline token replaced, leaving any braces literal. These instances
    /// are shared by all callers, so to fill one with values, build a copy through the
    /// FormattedMessage(FormattedMessage, object[]) constructor.
    /// </summary>
    public static readonly FormattedMessage Message001 = ResourceStrings.Get(-1626772378);
    public static readonly FormattedMessage Message002 = ResourceStrings.Get(-1626772358);
    public static readonly FormattedMessage Message003 = ResourceStrings.Get(-1626772470);
    public static readonly FormattedMessage Message004 = ResourceStrings.Get(-1626772456);
    public static readonly FormattedMessage Message005 = ResourceStrings.Get(-1626772448);
    public static readonly FormattedMessage Message006 = ResourceStrings.Get(-1626774643);
    public static readonly FormattedMessage Message007 = ResourceStrings.Get(-1626774631);
    public static readonly FormattedMessage Message008 = ResourceStrings.Get(-1626774710);
    public static readonly FormattedMessage Message009 = ResourceStrings.Get(-1626774684);
    public static readonly FormattedMessage Message010 = ResourceStrings.Get(-1626774841);
    public static readonly FormattedMessage Message011 = ResourceStrings.Get(-1626774796);
    public static readonly FormattedMessage Message012 = ResourceStrings.Get(-1626774910);
    public static readonly FormattedMessage Message013 = ResourceStrings.Get(-1626774966);
    public static readonly FormattedMessage Message014 = ResourceStrings.Get(-1626774948);
    public static readonly FormattedMessage Message015 = ResourceStrings.Get(-1626774955);
    public static readonly FormattedMessage Message016 = ResourceStrings.Get(-1626774930);
    public static readonly FormattedMessage Message017 = ResourceStrings.Get(-1626775022);
    public static readonly FormattedMessage Message018 = ResourceStrings.Get(-1626774979);
    public static readonly FormattedMessage Message019 = ResourceStrings.Get(-1626775092);
    public static readonly FormattedMessage Message020 = ResourceStrings.Get(-1626775083);
    public static readonly FormattedMessage Message021 = ResourceStrings.Get(-1626775071);
    public static readonly FormattedMessage Message022 = ResourceStrings.Get(-1626775160);
    public static readonly FormattedMessage Message023 = ResourceStrings.Get(-1626775138);
    public static readonly FormattedMessage Message024 = ResourceStrings.Get(-1626775149);
    public static readonly FormattedMessage Message025 = ResourceStrings.Get(-1626775134);
    public static readonly FormattedMessage Message026 = ResourceStrings.Get(-1626775228);
    public static readonly FormattedMessage Message027 = ResourceStrings.Get(-1626775199);
    public static readonly FormattedMessage Message028 = ResourceStrings.Get(-1626775271);
    public static readonly FormattedMessage Message029 = ResourceStrings.Get(-1626775246);
    public static readonly FormattedMessage Message030 = ResourceStrings.Get(-1626775342);
    public static readonly FormattedMessage Message031 = ResourceStrings.Get(-1626775420);
    public static readonly FormattedMessage Message032 = ResourceStrings.Get(-1626775366);
    public static readonly FormattedMessage Message033 = ResourceStrings.Get(-1626775481);
    public static readonly FormattedMessage Message034 = ResourceStrings.Get(-1626773552);
    public static readonly FormattedMessage Message035 = ResourceStrings.Get(-1626773601);
    public static readonly FormattedMessage Message036 = ResourceStrings.Get(-1626773688);
    public static readonly FormattedMessage Message037 = ResourceStrings.Get(-1626773638);
    public static readonly FormattedMessage Message038 = ResourceStrings.Get(-1626773716);
    public static readonly FormattedMessage Message039 = ResourceStrings.Get(-1626773817);
    public static readonly FormattedMessage Message040 = ResourceStrings.Get(-1626773762);
    public static readonly FormattedMessage Message041 = ResourceStrings.Get(-1626773871);
    public static readonly FormattedMessage Message042 = ResourceStrings.Get(-1626773940);
    public static readonly FormattedMessage Message043 = ResourceStrings.Get(-1626773978);
    public static readonly FormattedMessage Message044 = ResourceStrings.Get(-1626774136);
    public static readonly FormattedMessage Message045 = ResourceStrings.Get(-1626774087);
    public static readonly FormattedMessage Message046 = ResourceStrings.Get(-1626774184);
    public static readonly FormattedMessage Message047 = ResourceStrings.Get(-1626774147);
    public static readonly FormattedMessage Message048 = ResourceStrings.Get(-1626774261);
    public static readonly FormattedMessage Message049 = ResourceStrings.Get(-1626774236);
    public static readonly FormattedMessage Message050 = ResourceStrings.Get(-1626774325);
    public static readonly FormattedMessage Message051 = ResourceStrings.Get(-1626774303);
    public static readonly FormattedMessage Message052 = ResourceStrings.Get(-1626774391);
    public static readonly FormattedMessage Message053 = ResourceStrings.Get(-1626774458);
    public static readonly FormattedMessage Message054 = ResourceStrings.Get(-1626774416);
    public static readonly FormattedMessage Message055 = ResourceStrings.Get(-1626774484);
    public static readonly FormattedMessage Message056 = ResourceStrings.Get(-1626768427);
    public static readonly FormattedMessage Message057 = ResourceStrings.Get(-1626768510);
    public static readonly FormattedMessage Message058 = ResourceStrings.Get(-1626768473);
    public static readonly FormattedMessage Message059 = ResourceStrings.Get(-1626768572);
    public static readonly FormattedMessage Message060 = ResourceStrings.Get(-1626790367);
    public static readonly FormattedMessage Message061 = ResourceStrings.Get(-1626768516);
    public static readonly FormattedMessage Message062 = ResourceStrings.Get(-1626768626);
    public static readonly FormattedMessage Message063 = ResourceStrings.Get(-1626768610);
    public static readonly FormattedMessage Message064 = ResourceStrings.Get(-1626768594);
    public static readonly FormattedMessage Message065 = ResourceStrings.Get(-1626768590);
    public static readonly FormattedMessage Message066 = ResourceStrings.Get(-1626768702);
    public static readonly FormattedMessage Message067 = ResourceStrings.Get(-1626768687);
    public static readonly FormattedMessage Message068 = ResourceStrings.Get(-1626768729);
    public static readonly FormattedMessage Message069 = ResourceStrings.Get(-1626768713);
    public static readonly FormattedMessage Message070 = ResourceStrings.Get(-1626768802);
    public static readonly FormattedMessage Message071 = ResourceStrings.Get(-1626768917);
    public static readonly FormattedMessage Message072 = ResourceStrings.Get(-1626769009);
    public static readonly FormattedMessage Message073 = ResourceStrings.Get(-1626769003);
    public static readonly FormattedMessage Message074 = ResourceStrings.Get(-1626769144);
    public static readonly FormattedMessage Message075 = ResourceStrings.Get(-1626769214);
    public static readonly FormattedMessage Message076 = ResourceStrings.Get(-1626769250);
    public static readonly FormattedMessage Message077 = ResourceStrings.Get(-1626769243);
    public static readonly FormattedMessage Message078 = ResourceStrings.Get(-1626769298);
    public static readonly FormattedMessage Message079 = ResourceStrings.Get(-1626769393);
    public static readonly FormattedMessage Message080 = ResourceStrings.Get(-1626767416);
    public static readonly FormattedMessage Message081 = ResourceStrings.Get(-1626767405);
    public static readonly FormattedMessage Message082 = ResourceStrings.Get(-1626767457);
    public static readonly FormattedMessage Message083 = ResourceStrings.Get(-1626767432);
    public static readonly FormattedMessage Message084 = ResourceStrings.Get(-1626767500);
    public static readonly FormattedMessage Message085 = ResourceStrings.Get(-1626767578);
    public static readonly FormattedMessage Message086 = ResourceStrings.Get(-1626767652);
    public static readonly FormattedMessage Message087 = ResourceStrings.Get(-1626767621);
    public static readonly FormattedMessage Message088 = ResourceStrings.Get(-1626767711);
    public static readonly FormattedMessage Message089 = ResourceStrings.Get(-1626767767);
    public static readonly FormattedMessage Message090 = ResourceStrings.Get(-1626767866);
    public static readonly FormattedMessage Message091 = ResourceStrings.Get(-1626767910);
    public static readonly FormattedMessage Message092 = ResourceStrings.Get(-1626767970);
    public static readonly FormattedMessage Message093 = ResourceStrings.Get(-1626767964);
    public static readonly FormattedMessage Message094 = ResourceStrings.Get(-1626768052);
    public static readonly FormattedMessage Message095 = ResourceStrings.Get(-1626768023);
    public static readonly FormattedMessage Message096 = ResourceStrings.Get(-1626768128);
    public static readonly FormattedMessage Message097 = ResourceStrings.Get(-1626768084);
    public static readonly FormattedMessage Message098 = ResourceStrings.Get(-1626768147);
    public static readonly FormattedMessage Message099 = ResourceStrings.Get(-1626768252);
    public static readonly FormattedMessage Message100 = ResourceStrings.Get(-1626768205);
    public static readonly FormattedMessage Message101 = ResourceStrings.Get(-1626768259);
    public static readonly FormattedMessage Message102 = ResourceStrings.Get(-1626768339);
    public static readonly FormattedMessage Message103 = ResourceStrings.Get(-1626770452);
    public static readonly FormattedMessage Message104 = ResourceStrings.Get(-1626770545);
    public static readonly FormattedMessage Message105 = ResourceStrings.Get(-1626770505);
    public static readonly FormattedMessage Message106 = ResourceStrings.Get(-1626770578);
    public static readonly FormattedMessage Message107 = ResourceStrings.Get(-1626770681);
    public static readonly FormattedMessage Message108 = ResourceStrings.Get(-1626770726);
    public static readonly FormattedMessage Message109 = ResourceStrings.Get(-1626770770);
    public static readonly FormattedMessage Message110 = ResourceStrings.Get(-1626770881);
    public static readonly FormattedMessage Message111 = ResourceStrings.Get(-1626771034);
    public static readonly FormattedMessage Message112 = ResourceStrings.Get(-1626771198);
    public static readonly FormattedMessage Message113 = ResourceStrings.Get(-1626771150);
    public static readonly FormattedMessage Message114 = ResourceStrings.Get(-1626771226);
    public static readonly FormattedMessage Message115 = ResourceStrings.Get(-1626771328);
    public static readonly FormattedMessage Message116 = ResourceStrings.Get(-1626771329);
    public static readonly FormattedMessage Message117 = ResourceStrings.Get(-1626771456);
    public static readonly FormattedMessage Message118 = ResourceStrings.Get(-1626771439);
    public static readonly FormattedMessage Message119 = ResourceStrings.Get(-1626769472);
    public static readonly FormattedMessage Message120 = ResourceStrings.Get(-1626769415);
    public static readonly FormattedMessage Message121 = ResourceStrings.Get(-1626769518);
    public static readonly FormattedMessage Message122 = ResourceStrings.Get(-1626769569);
    public static readonly FormattedMessage Message123 = ResourceStrings.Get(-1626769620);
    public static readonly FormattedMessage Message124 = ResourceStrings.Get(-1626769614);
    public static readonly FormattedMessage Message125 = ResourceStrings.Get(-1626769712);
    public static readonly FormattedMessage Message126 = ResourceStrings.Get(-1626769670);
    public static readonly FormattedMessage Message127 = ResourceStrings.Get(-1626769792);
    public static readonly FormattedMessage Message128 = ResourceStrings.Get(-1626769749);
    public static readonly FormattedMessage Message129 = ResourceStrings.Get(-1626769743);
    public static readonly FormattedMessage Message130 = ResourceStrings.Get(-1626769829);
    public static readonly FormattedMessage Message131 = ResourceStrings.Get(-1626769822);
    public static readonly FormattedMessage Message132 = ResourceStrings.Get(-1626769911);
    public static readonly FormattedMessage Message133 = ResourceStrings.Get(-1626769864);
    public static readonly FormattedMessage Message134 = ResourceStrings.Get(-1626769954);
    public static readonly FormattedMessage Message135 = ResourceStrings.Get(-1626769927);
    public static readonly FormattedMessage Message136 = ResourceStrings.Get(-1626770130);
    public static readonly FormattedMessage Message137 = ResourceStrings.Get(-1626770124);
    public static readonly FormattedMessage Message138 = ResourceStrings.Get(-1626770240);
    public static readonly FormattedMessage Message139 = ResourceStrings.Get(-1626770184);
    public static readonly FormattedMessage Message140 = ResourceStrings.Get(-1626770247);
    public static readonly FormattedMessage Message141 = ResourceStrings.Get(-1626770363);
    public static readonly FormattedMessage Message142 = ResourceStrings.Get(-1626770382);
    public static readonly FormattedMessage Message143 = ResourceStrings.Get(-1626764291);
    public static readonly FormattedMessage Message144 = ResourceStrings.Get(-1626764413);
    public static readonly FormattedMessage Message145 = ResourceStrings.Get(-1626764425);
    public static readonly FormattedMessage Message146 = ResourceStrings.Get(-1626764534);
    public static readonly FormattedMessage Message147 = ResourceStrings.Get(-1626764511);
    public static readonly FormattedMessage Message148 = ResourceStrings.Get(-1626764549);
    public static readonly FormattedMessage Message149 = ResourceStrings.Get(-1626764646);
    public static readonly FormattedMessage Message150 = ResourceStrings.Get(-1626764635);
    public static readonly FormattedMessage Message151 = ResourceStrings.Get(-1626764728);
    public static readonly FormattedMessage Message152 = ResourceStrings.Get(-1626764797);
    public static readonly FormattedMessage Message153 = ResourceStrings.Get(-1626764881);
    public static readonly FormattedMessage Message154 = ResourceStrings.Get(-1626764873);
    public static readonly FormattedMessage Message155 = ResourceStrings.Get(-1626764991);
    public static readonly FormattedMessage Message156 = ResourceStrings.Get(-1626765005);
    public static readonly FormattedMessage Message157 = ResourceStrings.Get(-1626765120);
    public static readonly FormattedMessage Message158 = ResourceStrings.Get(-1626765159);
    public static readonly FormattedMessage Message159 = ResourceStrings.Get(-1626765138);
    public static readonly FormattedMessage Message160 = ResourceStrings.Get(-1626765132);
    public static readonly FormattedMessage Message161 = ResourceStrings.Get(-1626765242);
    public static readonly FormattedMessage Message162 = ResourceStrings.Get(-1626765212);
    public static readonly FormattedMessage Message163 = ResourceStrings.Get(-1626765289);
    public static readonly FormattedMessage Message164 = ResourceStrings.Get(-1626763286);
    public static readonly FormattedMessage Message165 = ResourceStrings.Get(-1626763452);
    public static readonly FormattedMessage Message166 = ResourceStrings.Get(-1626763507);
    public static readonly FormattedMessage Message167 = ResourceStrings.Get(-1626763458);
    public static readonly FormattedMessage Message168 = ResourceStrings.Get(-1626763469);
    public static readonly FormattedMessage Message169 = ResourceStrings.Get(-1626763557);
    public static readonly FormattedMessage Message170 = ResourceStrings.Get(-1626763545);
    public static readonly FormattedMessage Message171 = ResourceStrings.Get(-1626763530);
    public static readonly FormattedMessage Message172 = ResourceStrings.Get(-1626763615);
    public static readonly FormattedMessage Message173 = ResourceStrings.Get(-1626763708);
    public static readonly FormattedMessage Message174 = ResourceStrings.Get(-1626763824);
    public static readonly FormattedMessage Message175 = ResourceStrings.Get(-1626763897);
    public static readonly FormattedMessage Message176 = ResourceStrings.Get(-1626763943);
    public static readonly FormattedMessage Message177 = ResourceStrings.Get(-1626764006);
    public static readonly FormattedMessage Message178 = ResourceStrings.Get(-1626764080);
    public static readonly FormattedMessage Message179 = ResourceStrings.Get(-1626764158);

    /// <summary>
    /// program must be non-null because ToString is called while the message is built. The template
    /// receives that already rendered string, so later changes to program do not show in the
    /// output.
    /// </summary>
    public static FormattedMessage ProgramMessage(CadProgram program)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766376), new object[] { program.ToString() });
    }

    /// <summary>
    /// The values are boxed in the order given, so {0} gets first and {3} gets fourth.
    /// string.Format throws FormatException if the template refers to an index above 3.
    /// </summary>
    public static FormattedMessage FourIntMessage(int first, int second, int third, int fourth)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766339), new object[] { first, second, third, fourth });
    }

    /// <summary>
    /// The int is stored boxed rather than as text, so string.Format renders it with the culture
    /// current at render time. IntMessage02 differs because it converts the value when the message
    /// is built.
    /// </summary>
    public static FormattedMessage IntMessage(int value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766547), new object[] { value });
    }

    /// <summary>
    /// A null value is accepted here; when Format runs, string.Format renders a null argument as an
    /// empty string.
    /// </summary>
    public static FormattedMessage StringMessage(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766611), new object[] { value });
    }

    /// <summary>
    /// This has the same shape as StringMessage but uses a different template key; the argument
    /// handling is identical.
    /// </summary>
    public static FormattedMessage StringMessageAlt(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766682), new object[] { value });
    }

    /// <summary>
    /// The arguments fill {0} and {1} in the order given. PairMessage02 to PairMessage06 follow the
    /// same pattern, each with its own template key.
    /// </summary>
    public static FormattedMessage PairMessage01(string first, string second)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766726), new object[] { first, second });
    }

    public static FormattedMessage PairMessage02(string first, string second)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766906), new object[] { first, second });
    }

    public static FormattedMessage PairMessage03(string first, string second)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766936), new object[] { first, second });
    }

    public static FormattedMessage PairMessage04(string first, string second)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766992), new object[] { first, second });
    }

    /// <summary>
    /// The text itself is used as the template, not as a key, with an empty argument array. Format
    /// therefore skips string.Format, and braces in the text stay literal. PlainMessage02 behaves
    /// the same way.
    /// </summary>
    public static FormattedMessage PlainMessage01(string text)
    {
        return new FormattedMessage(text, Array.Empty<object>());
    }

    public static FormattedMessage PlainMessage02(string text)
    {
        return new FormattedMessage(text, Array.Empty<object>());
    }

    /// <summary>
    /// The version object itself is stored, so its text comes from how string.Format formats that
    /// object when the message renders, not when it is built.
    /// </summary>
    public static FormattedMessage VersionMessage(PluginVersion version)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626767146), new object[] { version });
    }

    public static FormattedMessage StringMessage03(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626767251), new object[] { value });
    }

    public static FormattedMessage StringMessage04(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626767246), new object[] { value });
    }

    public static FormattedMessage StringMessage05(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626767307), new object[] { value });
    }

    public static FormattedMessage StringMessage06(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626765344), new object[] { value });
    }

    public static FormattedMessage PairMessage05(string first, string second)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626765382), new object[] { first, second });
    }

    /// <summary>
    /// The value is converted with the parameterless ToString while the message is built; for
    /// example, 1500 becomes "1500", with no digit grouping.
    /// </summary>
    public static FormattedMessage IntMessage02(int value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626765447), new object[] { value.ToString() });
    }

    /// <summary>
    /// The int is formatted at build time with a format string looked up by a key shared with
    /// IntMessage04, IntMessage05 and IntMessage06. Changing that resource changes all four, and a
    /// format string that int cannot parse makes ToString throw FormatException here.
    /// </summary>
    public static FormattedMessage IntMessage03(int value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626765532), new object[] { value.ToString(ResourceStrings.Get(-1626765625)) });
    }

    /// <summary>
    /// The double is formatted at build time with its own format key, separate from the one the int
    /// messages share, using the current culture.
    /// </summary>
    public static FormattedMessage DoubleMessage(double value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626765608), new object[] { value.ToString(ResourceStrings.Get(-1626765690)) });
    }

    public static FormattedMessage IntMessage04(int value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626765666), new object[] { value.ToString(ResourceStrings.Get(-1626765625)) });
    }

    public static FormattedMessage IntMessage05(int value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626765760), new object[] { value.ToString(ResourceStrings.Get(-1626765625)) });
    }

    public static FormattedMessage IntMessage06(int value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626765725), new object[] { value.ToString(ResourceStrings.Get(-1626765625)) });
    }

    public static FormattedMessage StringMessage07(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626765796), new object[] { value });
    }

    /// <summary>
    /// The name and the three doubles are boxed in order into {0} to {3}. Unlike DoubleMessage, the
    /// doubles are formatted only when Format runs.
    /// </summary>
    public static FormattedMessage ThreeDoubleMessage(string name, double x, double y, double z)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626765828), new object[] { name, x, y, z });
    }

    public static FormattedMessage StringMessage08(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626765998), new object[] { value });
    }

    public static FormattedMessage StringMessage09(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766034), new object[] { value });
    }

    public static FormattedMessage StringMessage10(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766082), new object[] { value });
    }

    public static FormattedMessage StringMessage11(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766197), new object[] { value });
    }

    public static FormattedMessage StringMessage12(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766185), new object[] { value });
    }

    public static FormattedMessage StringMessage13(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626766320), new object[] { value });
    }

    public static FormattedMessage StringMessage14(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626760216), new object[] { value });
    }

    public static FormattedMessage StringMessage15(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626760295), new object[] { value });
    }

    public static FormattedMessage StringMessage16(string value)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626760379), new object[] { value });
    }

    public static FormattedMessage PairMessage06(string first, string second)
    {
        return new FormattedMessage(ResourceStrings.Get(-1626760325), new object[] { first, second });
    }

    /// <summary>
    /// The array binds to the params constructor in its normal form, so the parts are read from
    /// this same array each time the composite renders. Elements replaced after construction
    /// therefore show up in the output.
    /// </summary>
    public static CompositeMessage ArrayComposite01(IMessage[] messages)
    {
        return new CompositeMessage(ResourceStrings.Get(-1626798122), messages);
    }

    /// <summary>
    /// This uses the same separator key as ListComposite, so both join their parts identically.
    /// </summary>
    public static CompositeMessage ArrayComposite02(IMessage[] messages)
    {
        return new CompositeMessage(ResourceStrings.Get(-1626797125), messages);
    }

    /// <summary>
    /// The cast selects the IEnumerable constructor. Because the parts are a deferred Select over
    /// this list, messages added or removed after construction appear in later Describe, Format and
    /// IsEmpty calls.
    /// </summary>
    public static CompositeMessage ListComposite(List<IMessage> messages)
    {
        return new CompositeMessage(ResourceStrings.Get(-1626797125), (IEnumerable<IMessage>)messages);
    }

    /// <summary>
    /// With null arguments, the single-argument Translate overload is used; an empty array still
    /// goes through the overload that takes arguments.
    /// </summary>
    private static string Localize(string text, object[] arguments)
    {
        if (arguments != null)
        {
            return TextFormatter.Translate(text, arguments);
        }
        return TextFormatter.Translate(text);
    }

    /// <summary>
    /// This pairs a template with an argument array, and both fields are readonly. Describe sends
    /// the pair through Localize, and Format sends it through string.Format; both can be called any
    /// number of times.
    /// </summary>
    public sealed class FormattedMessage : IMessage
    {
        private readonly string _text;
        /// <summary>
        /// This can be null when a caller passes null explicitly for the params array; Format and
        /// Localize both check for that case.
        /// </summary>
        private readonly object[] _arguments;

        public FormattedMessage(string text, params object[] arguments)
        {
            _text = text;
            _arguments = arguments;
        }

        /// <summary>
        /// This copies only the template from message and replaces its arguments, which turns a
        /// shared, argument-free field into a filled message. message must be non-null because its
        /// field is read directly.
        /// </summary>
        public FormattedMessage(FormattedMessage message, object[] arguments)
        {
            _text = message._text;
            _arguments = arguments;
        }

        /// <summary>
        /// This lets a plain string stand wherever a FormattedMessage is expected, which is how the
        /// static fields turn looked-up text into messages.
        /// </summary>
        public static implicit operator FormattedMessage(string text)
        {
            return new FormattedMessage(text, Array.Empty<object>());
        }

        /// <summary>
        /// The whole list becomes one argument, not one argument per element. For example, ("a
        /// {0}", a list of 3 items) gives an array of length 1 whose only element is the list. So
        /// {0} renders the list object, and {1} makes Format throw FormatException.
        /// </summary>
        public static implicit operator FormattedMessage((string, List<object>) textWithArguments)
        {
            return new FormattedMessage(textWithArguments.Item1, new object[] { textWithArguments.Item2 });
        }

        /// <summary>
        /// The result here depends entirely on TextFormatter.Translate; this path does no
        /// newline-token substitution.
        /// </summary>
        public string Describe()
        {
            return Localize(_text, _arguments);
        }

        /// <summary>
        /// The newline token is replaced before string.Format runs, and every occurrence is
        /// replaced. _text must be non-null here, or Replace throws, even though IsEmpty tolerates
        /// null.
        /// </summary>
        public string Format()
        {
            string text = _text.Replace(ResourceStrings.Get(-1626772371), Environment.NewLine ?? string.Empty);
            // With no arguments, string.Format is skipped, so "{0}" stays literal. With arguments,
            // a placeholder index at or beyond the array length throws FormatException, and
            // literal braces must be doubled.
            if (_arguments != null && _arguments.Length != 0)
            {
                return string.Format(text, _arguments);
            }
            return text;
        }

        /// <summary>
        /// Only the template is checked, so a message with arguments but an empty template still
        /// counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(_text);
        }
    }

    /// <summary>
    /// This joins its parts with a separator. The parts are a deferred query, so each Describe,
    /// Format or IsEmpty call enumerates the source again and sees its current contents.
    /// </summary>
    public sealed class CompositeMessage : IMessage
    {
        private readonly IEnumerable<(IMessage Message, object[] Arguments)> _parts;
        private readonly string _separator;

        /// <summary>
        /// For each entry, a FormattedMessage key is replaced by a copy that holds the entry's
        /// value as its arguments; other message types pass through unchanged. Because Select is
        /// deferred, these copies are rebuilt on every enumeration. Parts follow the dictionary's
        /// enumeration order, and a null dictionary makes Select throw ArgumentNullException here.
        /// </summary>
        public CompositeMessage(string separator, Dictionary<IMessage, object[]> parts)
        {
            _separator = separator;
            _parts = parts.Select(pair =>
            {
                if (pair.Key is FormattedMessage formatted)
                {
                    return ((IMessage)new FormattedMessage(formatted, pair.Value), pair.Value);
                }
                return (pair.Key, pair.Value);
            });
        }

        public CompositeMessage(string separator, params IMessage[] parts)
        {
            _separator = separator;
            // Every part gets null arguments, so each part renders with its own stored arguments.
            // A null parts array makes Select throw ArgumentNullException here, while a null
            // element fails only when the composite renders.
            _parts = parts.Select(part => (part, (object[])null));
        }

        /// <summary>
        /// This works like the params constructor but for any sequence, which is read again at each
        /// render rather than copied.
        /// </summary>
        public CompositeMessage(string separator, IEnumerable<IMessage> parts)
        {
            _separator = separator;
            _parts = parts.Select(part => (part, (object[])null));
        }

        public string Describe()
        {
            // Each part's Describe runs in sequence order, and the results are joined. An empty
            // sequence yields an empty string, and a single part yields its text with no
            // separator.
            return string.Join(_separator, _parts.Select(part => part.Message.Describe())) ?? string.Empty;
        }

        public string Format()
        {
            return string.Join(_separator, _parts.Select(part => part.Message.Format())) ?? string.Empty;
        }

        public bool IsEmpty()
        {
            // All returns true for an empty sequence, so a composite with no parts is empty.
            // Otherwise it is empty only when every part is; for example, parts with templates ""
            // and "x" give false.
            return _parts.Select(part => part.Message.IsEmpty()).All(empty => empty);
        }
    }

    /// <summary>
    /// Single and composite messages share this contract, so a composite can hold other composites
    /// as parts and render them recursively.
    /// </summary>
    public interface IMessage
    {
        string Describe();
        string Format();
        bool IsEmpty();
    }
}
