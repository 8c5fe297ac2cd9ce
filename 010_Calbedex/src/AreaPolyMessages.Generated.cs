/*
 * Builds translatable messages from keys that StringResolver.ResolveString returns for integer
 * ids. A large set of cached static LocalizedMessage instances is created during type
 * initialization, and factory methods pair a freshly resolved key with format arguments on each
 * call. LocalizedMessage holds a key and an argument array. It can produce text in two ways:
 * Localize sends them to Localizer.Translate through LocalizeText, and Format substitutes the
 * arguments itself with string.Format after turning a resolved token into Environment.NewLine.
 * CompositeMessage wraps a sequence of IMessage values and joins each part's Localize or Format
 * output with a separator. Both message kinds implement the nested IMessage interface, so
 * composites can contain either kind, including other composites. Because the static fields are
 * set in the type initializer, an exception from any of those ResolveString calls reaches the
 * caller as a TypeInitializationException on first use of Messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Validation.VersionValidation;

/// <summary>Strongly-typed message catalog.</summary>
public sealed partial class Messages
{
    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194146934 = (LocalizedMessage)StringResolver.ResolveString(194146934);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194146922 = (LocalizedMessage)StringResolver.ResolveString(194146922);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194146842 = (LocalizedMessage)StringResolver.ResolveString(194146842);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194146824 = (LocalizedMessage)StringResolver.ResolveString(194146824);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194146864 = (LocalizedMessage)StringResolver.ResolveString(194146864);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149789 = (LocalizedMessage)StringResolver.ResolveString(194149789);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149769 = (LocalizedMessage)StringResolver.ResolveString(194149769);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149722 = (LocalizedMessage)StringResolver.ResolveString(194149722);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149748 = (LocalizedMessage)StringResolver.ResolveString(194149748);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149591 = (LocalizedMessage)StringResolver.ResolveString(194149591);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149604 = (LocalizedMessage)StringResolver.ResolveString(194149604);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149522 = (LocalizedMessage)StringResolver.ResolveString(194149522);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149466 = (LocalizedMessage)StringResolver.ResolveString(194149466);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149452 = (LocalizedMessage)StringResolver.ResolveString(194149452);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149445 = (LocalizedMessage)StringResolver.ResolveString(194149445);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149502 = (LocalizedMessage)StringResolver.ResolveString(194149502);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149378 = (LocalizedMessage)StringResolver.ResolveString(194149378);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149421 = (LocalizedMessage)StringResolver.ResolveString(194149421);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150364 = (LocalizedMessage)StringResolver.ResolveString(194150364);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150341 = (LocalizedMessage)StringResolver.ResolveString(194150341);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150385 = (LocalizedMessage)StringResolver.ResolveString(194150385);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150296 = (LocalizedMessage)StringResolver.ResolveString(194150296);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150286 = (LocalizedMessage)StringResolver.ResolveString(194150286);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150275 = (LocalizedMessage)StringResolver.ResolveString(194150275);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150322 = (LocalizedMessage)StringResolver.ResolveString(194150322);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150228 = (LocalizedMessage)StringResolver.ResolveString(194150228);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150257 = (LocalizedMessage)StringResolver.ResolveString(194150257);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150153 = (LocalizedMessage)StringResolver.ResolveString(194150153);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150178 = (LocalizedMessage)StringResolver.ResolveString(194150178);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150082 = (LocalizedMessage)StringResolver.ResolveString(194150082);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150036 = (LocalizedMessage)StringResolver.ResolveString(194150036);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194150058 = (LocalizedMessage)StringResolver.ResolveString(194150058);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149975 = (LocalizedMessage)StringResolver.ResolveString(194149975);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194148800 = (LocalizedMessage)StringResolver.ResolveString(194148800);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194148751 = (LocalizedMessage)StringResolver.ResolveString(194148751);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194148696 = (LocalizedMessage)StringResolver.ResolveString(194148696);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194148714 = (LocalizedMessage)StringResolver.ResolveString(194148714);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194148668 = (LocalizedMessage)StringResolver.ResolveString(194148668);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194148567 = (LocalizedMessage)StringResolver.ResolveString(194148567);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194148590 = (LocalizedMessage)StringResolver.ResolveString(194148590);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194148481 = (LocalizedMessage)StringResolver.ResolveString(194148481);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194148444 = (LocalizedMessage)StringResolver.ResolveString(194148444);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194148406 = (LocalizedMessage)StringResolver.ResolveString(194148406);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149272 = (LocalizedMessage)StringResolver.ResolveString(194149272);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149289 = (LocalizedMessage)StringResolver.ResolveString(194149289);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149192 = (LocalizedMessage)StringResolver.ResolveString(194149192);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149229 = (LocalizedMessage)StringResolver.ResolveString(194149229);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149147 = (LocalizedMessage)StringResolver.ResolveString(194149147);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149172 = (LocalizedMessage)StringResolver.ResolveString(194149172);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149083 = (LocalizedMessage)StringResolver.ResolveString(194149083);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149105 = (LocalizedMessage)StringResolver.ResolveString(194149105);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194149017 = (LocalizedMessage)StringResolver.ResolveString(194149017);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194148950 = (LocalizedMessage)StringResolver.ResolveString(194148950);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194148960 = (LocalizedMessage)StringResolver.ResolveString(194148960);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194148924 = (LocalizedMessage)StringResolver.ResolveString(194148924);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143685 = (LocalizedMessage)StringResolver.ResolveString(194143685);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143634 = (LocalizedMessage)StringResolver.ResolveString(194143634);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143671 = (LocalizedMessage)StringResolver.ResolveString(194143671);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143572 = (LocalizedMessage)StringResolver.ResolveString(194143572);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194132017 = (LocalizedMessage)StringResolver.ResolveString(194132017);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143596 = (LocalizedMessage)StringResolver.ResolveString(194143596);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143518 = (LocalizedMessage)StringResolver.ResolveString(194143518);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143502 = (LocalizedMessage)StringResolver.ResolveString(194143502);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143550 = (LocalizedMessage)StringResolver.ResolveString(194143550);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143522 = (LocalizedMessage)StringResolver.ResolveString(194143522);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143442 = (LocalizedMessage)StringResolver.ResolveString(194143442);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143425 = (LocalizedMessage)StringResolver.ResolveString(194143425);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143415 = (LocalizedMessage)StringResolver.ResolveString(194143415);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143399 = (LocalizedMessage)StringResolver.ResolveString(194143399);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143310 = (LocalizedMessage)StringResolver.ResolveString(194143310);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144251 = (LocalizedMessage)StringResolver.ResolveString(194144251);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144159 = (LocalizedMessage)StringResolver.ResolveString(194144159);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144133 = (LocalizedMessage)StringResolver.ResolveString(194144133);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144024 = (LocalizedMessage)StringResolver.ResolveString(194144024);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143954 = (LocalizedMessage)StringResolver.ResolveString(194143954);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143886 = (LocalizedMessage)StringResolver.ResolveString(194143886);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143925 = (LocalizedMessage)StringResolver.ResolveString(194143925);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143870 = (LocalizedMessage)StringResolver.ResolveString(194143870);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143775 = (LocalizedMessage)StringResolver.ResolveString(194143775);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142680 = (LocalizedMessage)StringResolver.ResolveString(194142680);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142659 = (LocalizedMessage)StringResolver.ResolveString(194142659);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142607 = (LocalizedMessage)StringResolver.ResolveString(194142607);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142632 = (LocalizedMessage)StringResolver.ResolveString(194142632);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142564 = (LocalizedMessage)StringResolver.ResolveString(194142564);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142518 = (LocalizedMessage)StringResolver.ResolveString(194142518);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142412 = (LocalizedMessage)StringResolver.ResolveString(194142412);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142443 = (LocalizedMessage)StringResolver.ResolveString(194142443);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142385 = (LocalizedMessage)StringResolver.ResolveString(194142385);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142329 = (LocalizedMessage)StringResolver.ResolveString(194142329);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142230 = (LocalizedMessage)StringResolver.ResolveString(194142230);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143178 = (LocalizedMessage)StringResolver.ResolveString(194143178);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143118 = (LocalizedMessage)StringResolver.ResolveString(194143118);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143156 = (LocalizedMessage)StringResolver.ResolveString(194143156);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143068 = (LocalizedMessage)StringResolver.ResolveString(194143068);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143097 = (LocalizedMessage)StringResolver.ResolveString(194143097);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142992 = (LocalizedMessage)StringResolver.ResolveString(194142992);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194143036 = (LocalizedMessage)StringResolver.ResolveString(194143036);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142973 = (LocalizedMessage)StringResolver.ResolveString(194142973);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142868 = (LocalizedMessage)StringResolver.ResolveString(194142868);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142883 = (LocalizedMessage)StringResolver.ResolveString(194142883);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142829 = (LocalizedMessage)StringResolver.ResolveString(194142829);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194142781 = (LocalizedMessage)StringResolver.ResolveString(194142781);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145788 = (LocalizedMessage)StringResolver.ResolveString(194145788);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145695 = (LocalizedMessage)StringResolver.ResolveString(194145695);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145703 = (LocalizedMessage)StringResolver.ResolveString(194145703);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145662 = (LocalizedMessage)StringResolver.ResolveString(194145662);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145559 = (LocalizedMessage)StringResolver.ResolveString(194145559);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145482 = (LocalizedMessage)StringResolver.ResolveString(194145482);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145470 = (LocalizedMessage)StringResolver.ResolveString(194145470);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145327 = (LocalizedMessage)StringResolver.ResolveString(194145327);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194146230 = (LocalizedMessage)StringResolver.ResolveString(194146230);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194146066 = (LocalizedMessage)StringResolver.ResolveString(194146066);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194146082 = (LocalizedMessage)StringResolver.ResolveString(194146082);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194146038 = (LocalizedMessage)StringResolver.ResolveString(194146038);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145936 = (LocalizedMessage)StringResolver.ResolveString(194145936);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145903 = (LocalizedMessage)StringResolver.ResolveString(194145903);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145808 = (LocalizedMessage)StringResolver.ResolveString(194145808);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145793 = (LocalizedMessage)StringResolver.ResolveString(194145793);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144720 = (LocalizedMessage)StringResolver.ResolveString(194144720);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144745 = (LocalizedMessage)StringResolver.ResolveString(194144745);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144642 = (LocalizedMessage)StringResolver.ResolveString(194144642);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144591 = (LocalizedMessage)StringResolver.ResolveString(194144591);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144572 = (LocalizedMessage)StringResolver.ResolveString(194144572);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144546 = (LocalizedMessage)StringResolver.ResolveString(194144546);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144448 = (LocalizedMessage)StringResolver.ResolveString(194144448);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144490 = (LocalizedMessage)StringResolver.ResolveString(194144490);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144400 = (LocalizedMessage)StringResolver.ResolveString(194144400);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144443 = (LocalizedMessage)StringResolver.ResolveString(194144443);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144417 = (LocalizedMessage)StringResolver.ResolveString(194144417);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144331 = (LocalizedMessage)StringResolver.ResolveString(194144331);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144370 = (LocalizedMessage)StringResolver.ResolveString(194144370);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144281 = (LocalizedMessage)StringResolver.ResolveString(194144281);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144296 = (LocalizedMessage)StringResolver.ResolveString(194144296);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145230 = (LocalizedMessage)StringResolver.ResolveString(194145230);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145257 = (LocalizedMessage)StringResolver.ResolveString(194145257);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145086 = (LocalizedMessage)StringResolver.ResolveString(194145086);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145060 = (LocalizedMessage)StringResolver.ResolveString(194145060);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144976 = (LocalizedMessage)StringResolver.ResolveString(194144976);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194145000 = (LocalizedMessage)StringResolver.ResolveString(194145000);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144937 = (LocalizedMessage)StringResolver.ResolveString(194144937);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144853 = (LocalizedMessage)StringResolver.ResolveString(194144853);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194144802 = (LocalizedMessage)StringResolver.ResolveString(194144802);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194156013 = (LocalizedMessage)StringResolver.ResolveString(194156013);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155923 = (LocalizedMessage)StringResolver.ResolveString(194155923);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155879 = (LocalizedMessage)StringResolver.ResolveString(194155879);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155802 = (LocalizedMessage)StringResolver.ResolveString(194155802);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155825 = (LocalizedMessage)StringResolver.ResolveString(194155825);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155755 = (LocalizedMessage)StringResolver.ResolveString(194155755);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155658 = (LocalizedMessage)StringResolver.ResolveString(194155658);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155701 = (LocalizedMessage)StringResolver.ResolveString(194155701);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155608 = (LocalizedMessage)StringResolver.ResolveString(194155608);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155539 = (LocalizedMessage)StringResolver.ResolveString(194155539);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194156479 = (LocalizedMessage)StringResolver.ResolveString(194156479);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194156455 = (LocalizedMessage)StringResolver.ResolveString(194156455);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194156369 = (LocalizedMessage)StringResolver.ResolveString(194156369);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194156323 = (LocalizedMessage)StringResolver.ResolveString(194156323);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194156240 = (LocalizedMessage)StringResolver.ResolveString(194156240);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194156169 = (LocalizedMessage)StringResolver.ResolveString(194156169);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194156222 = (LocalizedMessage)StringResolver.ResolveString(194156222);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194156196 = (LocalizedMessage)StringResolver.ResolveString(194156196);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194156118 = (LocalizedMessage)StringResolver.ResolveString(194156118);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194156148 = (LocalizedMessage)StringResolver.ResolveString(194156148);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194156039 = (LocalizedMessage)StringResolver.ResolveString(194156039);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155002 = (LocalizedMessage)StringResolver.ResolveString(194155002);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194154836 = (LocalizedMessage)StringResolver.ResolveString(194154836);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194154781 = (LocalizedMessage)StringResolver.ResolveString(194154781);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194154798 = (LocalizedMessage)StringResolver.ResolveString(194154798);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194154787 = (LocalizedMessage)StringResolver.ResolveString(194154787);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194154699 = (LocalizedMessage)StringResolver.ResolveString(194154699);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194154743 = (LocalizedMessage)StringResolver.ResolveString(194154743);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194154726 = (LocalizedMessage)StringResolver.ResolveString(194154726);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194154673 = (LocalizedMessage)StringResolver.ResolveString(194154673);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194154580 = (LocalizedMessage)StringResolver.ResolveString(194154580);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155456 = (LocalizedMessage)StringResolver.ResolveString(194155456);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155415 = (LocalizedMessage)StringResolver.ResolveString(194155415);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155337 = (LocalizedMessage)StringResolver.ResolveString(194155337);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155274 = (LocalizedMessage)StringResolver.ResolveString(194155274);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155200 = (LocalizedMessage)StringResolver.ResolveString(194155200);

    /// <summary>Localized message base instance.</summary>
    public static readonly LocalizedMessage Message194155154 = (LocalizedMessage)StringResolver.ResolveString(194155154);

    /// <summary>
    /// Resolves the template for id 194158024 on every call and stores cadProgram.ToString() as the
    /// only argument. The argument's text is therefore fixed when the message is created, not when
    /// it is later localized or formatted.
    /// </summary>
    public static LocalizedMessage CreateFromCadProgram(CadProgram cadProgram)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194158024), new object[] { cadProgram.ToString() });
    }

    /// <summary>
    /// Boxes the four ints in parameter order, so placeholder {0} receives first and {3} receives
    /// fourth. Their text form is chosen later by Localizer.Translate or string.Format, not here.
    /// For example, (1, 2, 3, 4) is stored as the argument array [1, 2, 3, 4].
    /// </summary>
    public static LocalizedMessage CreateWithFourInts(int first, int second, int third, int fourth)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194158061), new object[] { first, second, third, fourth });
    }

    /// <summary>
    /// Keeps value as a boxed int, whereas CreateWithIntValue converts it to a string up front. The
    /// difference shows only when the template applies its own numeric format to the argument,
    /// because a string argument ignores numeric format specifiers.
    /// </summary>
    public static LocalizedMessage CreateWithInt(int value)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194157885), new object[] { value });
    }

    /// <summary>
    /// Stores text unchanged. Because it is wrapped in a new one-element array, a null text still
    /// gives a non-null _args of length one, not the null-_args case described on the constructor.
    /// When Format runs, string.Format renders that null element as nothing.
    /// </summary>
    public static LocalizedMessage CreateWithText(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194157821), new object[] { text });
    }

    /// <summary>
    /// Has the same argument handling as CreateWithText and differs only in the resolved id.
    /// Choosing between these single-text factories chooses the template, not the way the argument
    /// is treated.
    /// </summary>
    public static LocalizedMessage CreateWithTextAlt(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194157750), new object[] { text });
    }

    /// <summary>
    /// The two strings become {0} and {1} in parameter order, so swapping the arguments at a call
    /// site swaps their positions in the output.
    /// </summary>
    public static LocalizedMessage CreateWithTwoTexts(string first, string second)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194157674), new object[] { first, second });
    }

    /// <summary>
    /// Has the same two-string shape as CreateWithTwoTexts, bound to the template for id 194158550.
    /// </summary>
    public static LocalizedMessage CreateWithTwoTextsAlt(string first, string second)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194158550), new object[] { first, second });
    }

    /// <summary>
    /// Has the same two-string shape, bound to the template for id 194158520.
    /// </summary>
    public static LocalizedMessage CreateWithTwoTextsThird(string first, string second)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194158520), new object[] { first, second });
    }

    /// <summary>
    /// Has the same two-string shape, bound to the template for id 194158432.
    /// </summary>
    public static LocalizedMessage CreateWithTwoTextsFourth(string first, string second)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194158432), new object[] { first, second });
    }

    /// <summary>
    /// Uses the caller's key directly instead of a resolved id, with an empty argument array. Since
    /// the array is empty, Format returns the key after newline substitution without calling
    /// string.Format, so braces in the key stay as written. Localize still uses the argument-taking
    /// Translate overload, because the array is not null.
    /// </summary>
    public static LocalizedMessage CreateWithKeyOnly(string key)
    {
        return new LocalizedMessage(key, Array.Empty<object>());
    }

    /// <summary>
    /// Has the same body as CreateWithKeyOnly. Each call returns a new instance that holds the
    /// given key and an empty argument array.
    /// </summary>
    public static LocalizedMessage CreateWithKeyOnlyAlt(string key)
    {
        return new LocalizedMessage(key, Array.Empty<object>());
    }

    /// <summary>
    /// Stores the version object itself rather than its string. Its text is produced only when the
    /// message is localized or formatted, so it reflects the object's state at that time.
    /// </summary>
    public static LocalizedMessage CreateFromPluginVersion(PluginVersion version)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194158278), new object[] { version });
    }

    /// <summary>
    /// Single-text factory bound to id 194158205. The text is stored as given, in the same way as
    /// in CreateWithText.
    /// </summary>
    public static LocalizedMessage CreateWithTextFirst(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194158205), new object[] { text });
    }

    /// <summary>
    /// Single-text factory bound to id 194158178.
    /// </summary>
    public static LocalizedMessage CreateWithTextSecond(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194158178), new object[] { text });
    }

    /// <summary>
    /// Single-text factory bound to id 194158117.
    /// </summary>
    public static LocalizedMessage CreateWithTextThird(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194158117), new object[] { text });
    }

    /// <summary>
    /// Single-text factory bound to id 194157040.
    /// </summary>
    public static LocalizedMessage CreateWithTextFourth(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194157040), new object[] { text });
    }

    /// <summary>
    /// Two-string factory bound to id 194156970. first fills {0} and second fills {1}.
    /// </summary>
    public static LocalizedMessage CreateWithTwoTextsFifth(string first, string second)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194156970), new object[] { first, second });
    }

    /// <summary>
    /// Converts value with the parameterless ToString, which uses the current culture at creation
    /// time. A later culture change does not alter the stored text. For example, 1234 is stored as
    /// the string "1234".
    /// </summary>
    public static LocalizedMessage CreateWithIntValue(int value)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194156905), new object[] { value.ToString() });
    }

    /// <summary>
    /// Formats value with a format string resolved from id 194156759. CreateWithFormattedIntAlt,
    /// CreateWithFormattedIntThird and CreateWithFormattedIntFourth resolve the same id, so all
    /// four share it. The result is fixed at creation in the current culture, and the template
    /// receives a string, not a number.
    /// </summary>
    public static LocalizedMessage CreateWithFormattedInt(int value)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194156852), new object[] { value.ToString(StringResolver.ResolveString(194156759)) });
    }

    /// <summary>
    /// Same pattern as the integer variants, but the double is formatted with a format string
    /// resolved from its own id, 194156694, rather than the one the int factories share. Conversion
    /// happens once, here, in the current culture.
    /// </summary>
    public static LocalizedMessage CreateWithFormattedDouble(double value)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194156744), new object[] { value.ToString(StringResolver.ResolveString(194156694)) });
    }

    /// <summary>
    /// Uses the shared integer format from id 194156759 with a different template id, 194156686.
    /// Only the surrounding template differs from CreateWithFormattedInt.
    /// </summary>
    public static LocalizedMessage CreateWithFormattedIntAlt(int value)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194156686), new object[] { value.ToString(StringResolver.ResolveString(194156759)) });
    }

    /// <summary>
    /// Uses the shared integer format with template id 194156624.
    /// </summary>
    public static LocalizedMessage CreateWithFormattedIntThird(int value)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194156624), new object[] { value.ToString(StringResolver.ResolveString(194156759)) });
    }

    /// <summary>
    /// Uses the shared integer format with template id 194156659.
    /// </summary>
    public static LocalizedMessage CreateWithFormattedIntFourth(int value)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194156659), new object[] { value.ToString(StringResolver.ResolveString(194156759)) });
    }

    /// <summary>
    /// Single-text factory bound to id 194156556.
    /// </summary>
    public static LocalizedMessage CreateWithTextSixth(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194156556), new object[] { text });
    }

    /// <summary>
    /// Stores [text, first, second, third], so the template's placeholders {0} to {3} map to them
    /// in that order. The doubles stay boxed, so any numeric formatting comes from the template or
    /// the translator.
    /// </summary>
    public static LocalizedMessage CreateWithTextAndThreeDoubles(string text, double first, double second, double third)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194157548), new object[] { text, first, second, third });
    }

    /// <summary>
    /// Single-text factory bound to id 194157378.
    /// </summary>
    public static LocalizedMessage CreateWithTextSeventh(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194157378), new object[] { text });
    }

    /// <summary>
    /// Single-text factory bound to id 194157374.
    /// </summary>
    public static LocalizedMessage CreateWithTextEighth(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194157374), new object[] { text });
    }

    /// <summary>
    /// Single-text factory bound to id 194157294.
    /// </summary>
    public static LocalizedMessage CreateWithTextNinth(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194157294), new object[] { text });
    }

    /// <summary>
    /// Single-text factory bound to id 194157211.
    /// </summary>
    public static LocalizedMessage CreateWithTextTenth(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194157211), new object[] { text });
    }

    /// <summary>
    /// Single-text factory bound to id 194157191.
    /// </summary>
    public static LocalizedMessage CreateWithTextEleventh(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194157191), new object[] { text });
    }

    /// <summary>
    /// Single-text factory bound to id 194157056.
    /// </summary>
    public static LocalizedMessage CreateWithTextTwelfth(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194157056), new object[] { text });
    }

    /// <summary>
    /// Single-text factory bound to id 194151928.
    /// </summary>
    public static LocalizedMessage CreateWithTextThirteenth(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194151928), new object[] { text });
    }

    /// <summary>
    /// Single-text factory bound to id 194151817.
    /// </summary>
    public static LocalizedMessage CreateWithTextFourteenth(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194151817), new object[] { text });
    }

    /// <summary>
    /// Single-text factory bound to id 194151765.
    /// </summary>
    public static LocalizedMessage CreateWithTextFifteenth(string text)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194151765), new object[] { text });
    }

    /// <summary>
    /// Two-string factory bound to id 194151787, with first as {0} and second as {1}.
    /// </summary>
    public static LocalizedMessage CreateWithTwoTextsSixth(string first, string second)
    {
        return new LocalizedMessage(StringResolver.ResolveString(194151787), new object[] { first, second });
    }

    /// <summary>
    /// An IMessage[] matches the params constructor in its normal form, so the array is used as
    /// passed and each part gets null arguments. The separator comes from id 194124230, which
    /// differs from the separator id used by CompositeFromParams and CompositeFromList. Because the
    /// projection is deferred, later writes to the array's elements change what the composite
    /// produces.
    /// </summary>
    public static CompositeMessage CompositeFromArray(IMessage[] messages)
    {
        return new CompositeMessage(StringResolver.ResolveString(194124230), messages);
    }

    /// <summary>
    /// Takes the same constructor path as CompositeFromArray but uses the separator resolved from
    /// id 194123179. A null array makes Select throw ArgumentNullException inside the constructor.
    /// </summary>
    public static CompositeMessage CompositeFromParams(IMessage[] messages)
    {
        return new CompositeMessage(StringResolver.ResolveString(194123179), messages);
    }

    /// <summary>
    /// The cast selects the IEnumerable constructor. The list is captured by the deferred Select
    /// rather than copied, so items added or removed after this call appear in later Localize,
    /// Format and IsEmpty results.
    /// </summary>
    public static CompositeMessage CompositeFromList(List<IMessage> messages)
    {
        return new CompositeMessage(StringResolver.ResolveString(194123179), (IEnumerable<IMessage>)messages);
    }

    /// <summary>
    /// Shared by every LocalizedMessage.Localize call. The null check chooses the Translate
    /// overload: null args, which come from a lone null passed to the params constructor, call
    /// Translate(key). Any non-null array, including the empty one from the implicit string
    /// conversion, goes to Translate(key, args).
    /// </summary>
    private static string LocalizeText(string key, object[] args)
    {
        if (args != null)
        {
            return Localizer.Translate(key, args);
        }
        return Localizer.Translate(key);
    }

    /// <summary>Message made of several messages joined by a separator.</summary>
    public sealed class CompositeMessage : IMessage
    {
        /// <summary>
        /// Holds a deferred LINQ projection, not a materialized list. Each Localize, Format or
        /// IsEmpty call enumerates the source collection again and reruns the projection, so
        /// ToEntry builds fresh LocalizedMessage instances on every pass.
        /// </summary>
        private readonly IEnumerable<(IMessage Message, object[] Args)> _parts;
        /// <summary>
        /// Inserted by string.Join only between consecutive parts, never before the first part or
        /// after the last.
        /// </summary>
        private readonly string _separator;

        /// <summary>
        /// Each dictionary entry pairs a message with the arguments to bind to it, and ToEntry does
        /// the binding lazily. A null dictionary makes Select throw ArgumentNullException here,
        /// during construction, not at first use.
        /// </summary>
        public CompositeMessage(string separator, Dictionary<IMessage, object[]> messages)
        {
            _separator = separator;
            _parts = messages.Select(ToEntry);
        }

        /// <summary>
        /// Lets callers list messages inline. Passing a single null as the array makes Select throw
        /// ArgumentNullException immediately.
        /// </summary>
        public CompositeMessage(string separator, params IMessage[] messages)
        {
            _separator = separator;
            _parts = messages.Select(WrapMessage);
        }

        /// <summary>
        /// Pairs every message with null arguments. The cast gives the tuple's second element the
        /// object[] type, so the projection matches the field's element type.
        /// </summary>
        public CompositeMessage(string separator, IEnumerable<IMessage> messages)
        {
            _separator = separator;
            _parts = messages.Select(message => (message, (object[])null));
        }

        /// <summary>
        /// Joins each part's localized text with the separator. An empty source gives an empty
        /// string, and one part gives that part's text with no separator. For example, parts that
        /// localize to "A" and "B" with separator ", " give "A, B". A null part throws
        /// NullReferenceException when enumeration reaches it.
        /// </summary>
        public string Localize()
        {
            return string.Join(_separator, _parts.Select(part => part.Message.Localize())) ?? string.Empty;
        }

        /// <summary>
        /// Mirrors Localize but calls each part's Format, so no Localizer call is made for parts
        /// that are LocalizedMessage. Nested composites format their own parts recursively with
        /// their own separators.
        /// </summary>
        public string Format()
        {
            return string.Join(_separator, _parts.Select(part => part.Message.Format())) ?? string.Empty;
        }

        /// <summary>
        /// All returns true for an empty sequence, so a composite with no parts counts as empty.
        /// Otherwise it is empty only when every part is. For example, a part with a null key plus
        /// a part with a non-empty key gives false, and All stops at the first non-empty part.
        /// </summary>
        public bool IsEmpty()
        {
            return _parts.Select(part => part.Message.IsEmpty()).All(empty => empty);
        }

        /// <summary>
        /// When the key is a LocalizedMessage, this builds a new one with that message's key and
        /// the dictionary value as its arguments, replacing any arguments the original held. Any
        /// other IMessage is passed through as is, because the interface offers no way to rebind
        /// arguments.
        /// </summary>
        private static (IMessage Message, object[] Args) ToEntry(KeyValuePair<IMessage, object[]> entry)
        {
            LocalizedMessage localized = entry.Key as LocalizedMessage;
            if (localized != null)
            {
                return (new LocalizedMessage(localized, entry.Value), entry.Value);
            }
            return (entry.Key, entry.Value);
        }

        /// <summary>
        /// Pairs a message with null arguments. The params constructor uses it as its projection.
        /// </summary>
        private static (IMessage Message, object[] Args) WrapMessage(IMessage message)
        {
            return (message, null);
        }
    }

    /// <summary>Message identified by a key with optional format arguments.</summary>
    public sealed partial class LocalizedMessage : IMessage
    {
        /// <summary>
        /// Used as the Translate key by Localize and as the composite-format template by Format.
        /// IsEmpty tests only this field, never the arguments.
        /// </summary>
        private readonly string _key;
        /// <summary>
        /// May be null, empty, or hold the values for the placeholders. When a caller passes an
        /// existing array, it is stored by reference, so changing its elements afterwards changes
        /// later output.
        /// </summary>
        private readonly object[] _args;

        /// <summary>
        /// With params, a lone null argument leaves _args null. Localize and Format both accept
        /// that.
        /// </summary>
        public LocalizedMessage(string key, params object[] args)
        {
            _key = key;
            _args = args;
        }

        /// <summary>
        /// Takes only the key from message and discards its arguments in favour of args, which may
        /// be null. A null message throws NullReferenceException when its key is read.
        /// </summary>
        public LocalizedMessage(LocalizedMessage message, object[] args)
        {
            _key = message._key;
            _args = args;
        }

        /// <summary>
        /// The (LocalizedMessage) casts on the static fields invoke this conversion, so each cached
        /// message gets an empty, non-null argument array.
        /// </summary>
        public static implicit operator LocalizedMessage(string key)
        {
            return new LocalizedMessage(key, Array.Empty<object>());
        }

        /// <summary>
        /// Copies the list with ToArray, so later edits to the list do not reach the message. A
        /// null Values list throws when ToArray is called.
        /// </summary>
        public static implicit operator LocalizedMessage((string Key, List<object> Values) value)
        {
            return new LocalizedMessage(value.Key, value.Values.ToArray());
        }

        /// <summary>
        /// Passes the stored key and arguments to LocalizeText, which picks the Translate overload
        /// based on whether _args is null.
        /// </summary>
        public string Localize()
        {
            return LocalizeText(_key, _args);
        }

        /// <summary>
        /// Bypasses the translator and produces text locally: newline substitution first, then
        /// argument insertion. string.Format throws FormatException when the template names an
        /// index beyond the argument count or has unbalanced braces. For example, a key "{0}/{1}"
        /// with arguments [3, 7] gives "3/7".
        /// </summary>
        public string Format()
        {
            // Replace runs on the key before the arguments are inserted, so a matching token that
            // appears inside an argument value is not turned into a newline.
            string text = _key.Replace(StringResolver.ResolveString(194146941), Environment.NewLine ?? string.Empty);
            // With null or empty arguments string.Format is skipped, so literal braces in the key
            // survive and doubled braces such as "{{" are not collapsed to one.
            if (_args != null && _args.Length != 0)
            {
                return string.Format(text, _args);
            }
            return text;
        }

        /// <summary>
        /// Returns true for a null or empty key whatever the arguments hold.
        /// CompositeMessage.IsEmpty relies on this per part.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(_key);
        }
    }

    /// <summary>
    /// Common contract for both message kinds, which lets a CompositeMessage hold LocalizedMessage
    /// instances and other composites alike.
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Produces translated text. LocalizedMessage goes through Localizer.Translate, and
        /// CompositeMessage joins the localized text of its parts.
        /// </summary>
        string Localize();

        /// <summary>
        /// Produces text without translation, by substituting arguments into the stored key or by
        /// joining the parts' formatted text.
        /// </summary>
        string Format();

        /// <summary>
        /// Reports whether the message has no content: an empty or null key, or a composite whose
        /// parts are all empty.
        /// </summary>
        bool IsEmpty();
    }
}
