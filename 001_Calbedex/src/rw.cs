/*
 * Turns stored loops, arc parameters and text settings into items appended to a caller's list of
 * afl, each through an override of __neb60b3770e2e2eb7e36498c0 that receives the list, a color and
 * a layer. The rx part puts its loops into one qt, first grouping loops whose og values pass fcg
 * when fwr is set. The sb constructor derives a centre, radii and start and end angles from a
 * start point, a delta and two arc flags; the arc is then either sampled into points by fxs or
 * emitted as one aei. The sd constructor takes a clip region from rw.sf and a font from aon, and
 * decides whether the text is emitted whole, not at all, or as one acd per character plus qt
 * fills. Its draw override only replays that decision through fyj, fyn and fyo.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed partial class rw
{
    public sealed partial class rx : rw.sc
    {
        /// <summary>
        /// Emits nothing when fwp is empty. Otherwise a single qt receives every loop, either group
        /// by group or all at once, and is appended once. The color argument is not read here,
        /// because the qt colors come from fwq and fwr.
        /// </summary>
        public override void __neb60b3770e2e2eb7e36498c0(List<afl> entities, int color, int layer)
        {
            if (this.fwp.Count > 0)
            {
                List<rw.rx.ry> groups = new List<rw.rx.ry>();
                // Grouping only happens when fwr has a value. With fwr empty, groups stays empty
                // and the else branch passes all loops to a single fog call.
                if (this.fwr.HasValue)
                {
                    groups = this.GroupOverlappingLoops(this.fwp);
                }
                // Fill color precedence is fwr, then fwq, then 0. Example: fwr=5 and fwq=3 give 5;
                // fwr empty and fwq=3 give 3; both empty give 0.
                int fillColor = this.fwr.HasValue ? this.fwr.Value : 0;
                if (this.fwq.HasValue)
                {
                    if (!this.fwr.HasValue)
                    {
                        fillColor = this.fwq.Value;
                    }
                }
                qt hatch = new qt(this.fwq.HasValue ? this.fwq.Value : 0, fillColor, this.fws.HasValue ? this.fws.Value : 0.0, layer, this.fwt, false);
                if (this.fwu.Count > 0)
                {
                    hatch.foa = this.fwu;
                }
                if (groups.Count > 0)
                {
                    for (int i = 0; i < groups.Count; i++)
                    {
                        // The second flag is true when fwq is set or when neither fwq nor fwr is
                        // set, so it is false only when fwr is set and fwq is empty. The third
                        // flag mirrors whether fwr is set.
                        hatch.fog(groups[i].fwz, this.fwq.HasValue || (!this.fwq.HasValue && !this.fwr.HasValue), this.fwr.HasValue);
                    }
                }
                else
                {
                    hatch.fog(this.fwp, this.fwq.HasValue || (!this.fwq.HasValue && !this.fwr.HasValue), this.fwr.HasValue);
                }
                entities.Add((afl)hatch);
            }
        }

        /// <summary>
        /// Greedy single pass over the loops in order. Each loop's og is tested with fcg against
        /// the groups that exist so far and joins the first one that passes; that group's og then
        /// receives the loop's fbz and fca through fcf. A loop that passes no test starts a new
        /// group. Groups are never compared with each other afterwards, so the result depends on
        /// loop order. Example: loops A, B, C where B fails against A's group and C passes it give
        /// groups [A, C] and [B].
        /// </summary>
        private List<rw.rx.ry> GroupOverlappingLoops(List<List<sp>> loops)
        {
            List<og> boxes = new List<og>();
            // Builds one og per loop in loop order, so boxes[i] lines up with loops[i] in the
            // grouping pass below.
            for (int i = 0; i < this.fwp.Count; i++)
            {
                og box = new og();
                foreach (sp point in this.fwp[i])
                {
                    box.fcf(point);
                }
                boxes.Add(box);
            }
            List<rw.rx.ry> groups = new List<rw.rx.ry>();
            for (int i = 0; i < boxes.Count; i++)
            {
                bool merged = false;
                for (int j = 0; j < groups.Count; j++)
                {
                    if (boxes[i].fcg(groups[j].fxa))
                    {
                        merged = true;
                        groups[j].fxa.fcf(boxes[i].fbz);
                        groups[j].fxa.fcf(boxes[i].fca);
                        groups[j].fwz.Add(loops[i]);
                        break;
                    }
                }
                if (!merged)
                {
                    groups.Add(new rw.rx.ry(boxes[i], loops[i]));
                }
            }
            return groups;
        }

        /// <summary>
        /// Feeds every point of every loop into a fresh og through fcf. With no loops, the og is
        /// returned exactly as constructed.
        /// </summary>
        public og fww()
        {
            og bounds = new og();
            foreach (List<sp> loop in this.fwp)
            {
                foreach (sp point in loop)
                {
                    bounds.fcf(point);
                }
            }
            return bounds;
        }

        /// <summary>
        /// The offset is 0.002 plus 0.6 times fws when fws is set; for example, fws=0.5 gives
        /// 0.302. The region is passed through fbw with that offset. Each loop is then run through
        /// fbt against the result, and the pieces from all loops are concatenated in loop order.
        /// </summary>
        private List<List<sp>> ClipToOffsetRegion(List<List<sp>> loops, List<List<sp>> region)
        {
            double offset = 0.002;
            if (this.fws.HasValue)
            {
                offset += (double)this.fws.Value * 0.6;
            }
            od regionShape = new od(region);
            od grownRegion = regionShape.fbw(offset, 6);
            region = grownRegion.fbq();
            List<List<sp>> result = new List<List<sp>>();
            foreach (List<sp> loop in loops)
            {
                od loopShape = new od(loop);
                List<List<sp>> clipped = grownRegion.fbt(loopShape, 0, true, 6).fbq();
                result.AddRange(clipped);
            }
            return result;
        }

        /// <summary>
        /// Clips each consecutive pair of points against the box and returns the kept parts as
        /// independent start and end pairs. The output therefore has an even count and is not a
        /// connected polyline. Fewer than two input points yield an empty list.
        /// </summary>
        private List<sp> ClipSegmentsToBox(List<sp> points, og box)
        {
            // Four-bit region code: 1 means left of fbz.X, 2 right of fca.X, 4 below fbz.Y and 8
            // above fca.Y. A code of 0 means the point is inside or on the edge.
            Func<double, double, og, int> outCode = (x, y, bounds) =>
            {
                int code = 0;
                if (x < bounds.fbz.X)
                {
                    code |= 1;
                }
                else if (x > bounds.fca.X)
                {
                    code |= 2;
                }
                if (y < bounds.fbz.Y)
                {
                    code |= 4;
                }
                else if (y > bounds.fca.Y)
                {
                    code |= 8;
                }
                return code;
            };
            List<sp> result = new List<sp>();
            for (int i = 0; i < points.Count - 1; i++)
            {
                sp start = points[i];
                sp end = points[i + 1];
                double x0 = start.X;
                double x1 = end.X;
                double y0 = start.Y;
                double y1 = end.Y;
                int code0 = outCode(x0, y0, box);
                int code1 = outCode(x1, y1, box);
                bool accepted = false;
                while (true)
                {
                    // Both ends are inside, so the current, possibly shortened, segment is kept.
                    if ((code0 | code1) == 0)
                    {
                        accepted = true;
                        break;
                    }
                    // Both ends lie beyond the same side, so the segment cannot cross the box and
                    // is dropped.
                    if ((code0 & code1) > 0)
                    {
                        break;
                    }
                    double x = 0.0;
                    double y = 0.0;
                    // Moves one outside endpoint at a time onto a box edge and recomputes its
                    // code, looping until the segment is accepted or rejected. No division by zero
                    // occurs: for bit 8, if y1 equalled y0 then both ends would carry bit 8 and be
                    // rejected above, and the same reasoning holds for the other three sides.
                    int outside = code0 > 0 ? code0 : code1;
                    if ((outside & 8) > 0)
                    {
                        x = x0 + (x1 - x0) * (box.fca.Y - y0) / (y1 - y0);
                        y = box.fca.Y;
                    }
                    else if ((outside & 4) > 0)
                    {
                        x = x0 + (x1 - x0) * (box.fbz.Y - y0) / (y1 - y0);
                        y = box.fbz.Y;
                    }
                    else if ((outside & 2) > 0)
                    {
                        y = y0 + (y1 - y0) * (box.fca.X - x0) / (x1 - x0);
                        x = box.fca.X;
                    }
                    else if ((outside & 1) > 0)
                    {
                        y = y0 + (y1 - y0) * ((box.fbz.X - x0) / (x1 - x0));
                        x = box.fbz.X;
                    }
                    if (outside == code0)
                    {
                        x0 = x;
                        y0 = y;
                        code0 = outCode(x0, y0, box);
                    }
                    else
                    {
                        x1 = x;
                        y1 = y;
                        code1 = outCode(x1, y1, box);
                    }
                }
                // Example with box (0,0)-(10,10) and segment (-5,5) to (5,5): code0 is 1, the
                // start moves to (0,5) with code 0, and the pair (0,5),(5,5) is added.
                if (accepted)
                {
                    result.Add(new sp(x0, y0));
                    result.Add(new sp(x1, y1));
                }
            }
            return result;
        }

        internal sealed partial class ry
        {
            /// <summary>
            /// Starts a group holding one loop and that loop's og. GroupOverlappingLoops then
            /// appends further loops to fwz.
            /// </summary>
            public ry(og bounds, List<sp> loop)
            {
                this.fwz = new List<List<sp>>();
                this.fxa = new og();
                this.fxa = bounds;
                this.fwz.Add(loop);
            }
        }
    }

    private sealed partial class sb : rw.sc
    {
        /// <summary>
        /// The Y of the start point and of delta is negated before any computation, and the
        /// computed fxk is negated back at the end, so the angle math runs in a Y-flipped frame.
        /// The half-chord is delta.tjv passed to gcm with the negated rotation, then divided by
        /// twice each radius. Each axis is clamped to [-1, 1] so that Asin below stays defined.
        /// </summary>
        public sb(sp start, sp radii, double rotation, bool largeArc, bool sweep, sp delta, int index) : base(index)
        {
            start.Y *= -1.0;
            delta.Y *= -1.0;
            this.fxn = rotation;
            this.fxq = sweep;
            sp halfChord = delta.tjv;
            halfChord.gcm(-this.fxn);
            halfChord.X /= 2.0 * radii.X;
            halfChord.Y /= 2.0 * radii.Y;
            if (halfChord.X > 1.0)
            {
                halfChord.X = 1.0;
            }
            if (halfChord.X < -1.0)
            {
                halfChord.X = -1.0;
            }
            if (halfChord.Y > 1.0)
            {
                halfChord.Y = 1.0;
            }
            if (halfChord.Y < -1.0)
            {
                halfChord.Y = -1.0;
            }
            // The small arc spans midAngle±halfSpan, and the large arc takes the complementary
            // range, so the two spans add up to 2π. Example: when Min(1, gce()) is 1, halfSpan is
            // π/2 and both choices cover π.
            double midAngle = Math.Atan2(-halfChord.X, halfChord.Y);
            double halfSpan = Math.Asin(Math.Min(1.0, halfChord.gce()));
            if (largeArc)
            {
                this.fxo = midAngle - 3.1415926535897931 + halfSpan;
                this.fxp = midAngle + 3.1415926535897931 - halfSpan;
            }
            else
            {
                this.fxo = midAngle - halfSpan;
                this.fxp = midAngle + halfSpan;
            }
            this.fxl = radii.X;
            this.fxm = radii.Y;
            // The centre fxk is found by stepping back from the start point by the radius-scaled
            // point at angle fxo, after that point is passed to gcm with the rotation.
            sp startOffset = new sp(radii.X * Math.Cos(this.fxo), radii.Y * Math.Sin(this.fxo));
            startOffset.gcm(this.fxn);
            this.fxk = start - startOffset;
            this.fxk.Y *= -1.0;
        }

        private void Swap<T>(ref T first, ref T second)
        {
            T temp = first;
            first = second;
            second = temp;
        }

        /// <summary>
        /// Appends points sampled along the arc in steps of 0.15 rad, with the last step snapped to
        /// the end angle. Both stored angles are mirrored as π minus their value, and the end is
        /// pushed by a full turn when fxq is set. With started false, the starting point is added
        /// first; passing true skips it. Equal angles give direction 0 and add nothing. Example:
        /// mirrored angles 0 to 0.4 add samples at 0.15, 0.30 and 0.4.
        /// </summary>
        public void fxs(List<sp> points, bool started)
        {
            double startAngle = this.fxo;
            double endAngle = this.fxp;
            startAngle = 3.1415926535897931 - startAngle;
            endAngle = 3.1415926535897931 - endAngle;
            if (this.fxq)
            {
                endAngle += 6.2831853071795862;
            }
            double x = Math.Cos(startAngle) * this.fxl;
            double y = Math.Sin(startAngle) * this.fxm;
            double cos = Math.Cos(this.fxn);
            double sin = Math.Sin(this.fxn);
            sp offset;
            offset.X = -(cos * x + sin * y);
            offset.Y = -(cos * y - sin * x);
            int direction = Math.Sign(endAngle - startAngle);
            double step = 0.15 * direction;
            // The loop ends once the remaining difference changes sign. After the snap, startAngle
            // equals endAngle, so the sign is 0 and the loop exits.
            while (direction != 0 && direction == Math.Sign(endAngle - startAngle))
            {
                if (!started)
                {
                    points.Add(this.fxk + offset);
                }
                started = true;
                startAngle += step;
                if (direction != Math.Sign(endAngle - startAngle))
                {
                    startAngle = endAngle;
                }
                x = Math.Cos(startAngle) * this.fxl;
                y = Math.Sin(startAngle) * this.fxm;
                offset.X = -(cos * x + sin * y);
                offset.Y = -(cos * y - sin * x);
                points.Add(this.fxk + offset);
            }
        }

        /// <summary>
        /// When fxq is set, the start and end angles are passed in swapped order. fxk, fxn and both
        /// radii go to aei unchanged.
        /// </summary>
        public override void __neb60b3770e2e2eb7e36498c0(List<afl> entities, int color, int layer)
        {
            double startAngle = this.fxo;
            double endAngle = this.fxp;
            if (this.fxq)
            {
                startAngle = this.fxp;
                endAngle = this.fxo;
            }
            entities.Add((afl)new aei(this.fxk, this.fxn, this.fxl, this.fxm, startAngle, endAngle, color, layer));
        }
    }

    private sealed partial class sd : rw.sc
    {
        /// <summary>
        /// Stores every argument, then decides the mode held in fyj. A null font, a failed
        /// measurement or an fcr result of 1 returns with fyj false, so the text is drawn as one
        /// label. A result of -1 sets fyj true with empty lists, so nothing is drawn. Any other
        /// result builds per-character entries. An exception anywhere in this work falls back to
        /// fyj false.
        /// </summary>
        public sd(sp position, float rotation, float height, float widthFactor, acd.ace alignment, int index, string fontName, bool bold, bool italic, bool underline, string text, rw.sf clip, string styleName, byte[] fontData, int fontKind, aon fontProvider) : base(index)
        {
            this.fyn = new List<acd>();
            this.fyo = new List<List<List<sp>>>();
            this.fxz = fontName;
            this.fyg = bold;
            this.fyh = italic;
            this.fyi = underline;
            this.fxy = text;
            this.fya = position;
            this.fyb = rotation;
            this.fyc = height;
            this.fyd = widthFactor;
            this.fyf = index;
            this.fye = alignment;
            this.fyk = fontData;
            this.fyl = fontKind;
            this.fym = clip;
            this.fyj = false;
            List<List<sp>> clipRegion = new List<List<sp>>();
            // With clip.fzj set, the region is one closed five-point rectangle whose corners are
            // pushed out by 1 on each axis; for example, fzj from (0,0) to (10,5) gives (-1,-1) to
            // (11,6). Otherwise fzk's loops are used as given. With neither set, the region stays
            // empty and no font work is done.
            if (clip.fzj != null)
            {
                og box = new og(new sp(clip.fzj.fbz.X - 1.0, clip.fzj.fbz.Y - 1.0), new sp(clip.fzj.fca.X + 1.0, clip.fzj.fca.Y + 1.0));
                clipRegion.Add(new List<sp>
                {
                    box.fbz,
                    new sp(box.fca.X, box.fbz.Y),
                    box.fca,
                    new sp(box.fbz.X, box.fca.Y),
                    box.fbz
                });
            }
            else if (clip.fzk != null)
            {
                clipRegion = clip.fzk;
            }
            if (clipRegion.Count != 0)
            {
                try
                {
                    ao font = fontProvider.__ne9b371413691ad691613b9ec(fontData, (ama)fontKind);
                    string missing;
                    // A font looked up by name, italic and bold replaces the first font only when
                    // the text check on the first font fails and the provider's
                    // __n0ababa55e2c2d841fa887fd0 returns true.
                    if (!font.__na661bc4ab2b43d88789b3977(text, out missing) && fontProvider.__n0ababa55e2c2d841fa887fd0())
                    {
                        font = fontProvider.__n44272d05a201b45b51482b82(fontName, italic, bold);
                    }
                    if (font == null)
                    {
                        return;
                    }
                    var measured = this.MeasureText(font);
                    bool measuredOk = measured.Item1;
                    List<sp> outline = measured.Item2;
                    double textWidth = measured.Item3;
                    if (!measuredOk)
                    {
                        return;
                    }
                    // The whole measured outline is tested against the region before any
                    // per-character work.
                    int containment = oh.fcr(outline, clipRegion, 0);
                    if (containment == 1)
                    {
                        return;
                    }
                    if (containment == -1)
                    {
                        this.fyj = true;
                        return;
                    }
                    var glyphs = this.BuildGlyphs(clipRegion, textWidth, font);
                    this.fyn = glyphs.Item1;
                    this.fyo = glyphs.Item2;
                    this.fyj = true;
                }
                catch (Exception)
                {
                    this.fyj = false;
                }
            }
        }

        /// <summary>
        /// Lays the characters out along the rotated baseline and keeps those whose transformed box
        /// fcr does not report as -1. Each kept character becomes an acd at its own origin. A
        /// character whose result is not 1 is flagged as clipped and also gets fill pieces from fbt
        /// between its contours and the region shifted down by half the value the font returns for
        /// index 0.
        /// </summary>
        private (List<acd>, List<List<List<sp>>>) BuildGlyphs(List<List<sp>> clipRegion, double textWidth, ao font)
        {
            List<acd> glyphs = new List<acd>();
            List<List<List<sp>>> outlines = new List<List<List<sp>>>();
            if (this.fxy.Length > 0)
            {
                double cursor = 0.0;
                // The cursor starts at 0 by default, at minus half the width when fye is 0, and at
                // minus the full width for Right, matching the shift in MeasureText. Example:
                // textWidth 12 with fye 0 starts at -6.
                if (this.fye == 0)
                {
                    cursor -= textWidth / 2.0;
                }
                else if (this.fye == acd.ace.Right)
                {
                    cursor -= textWidth;
                }
                double descent = font.__n787b5dda346d8c906a3855b8(0U);
                abq rotation = abq.jaq(this.fyb);
                string text = this.fxy;
                for (int i = 0; i < text.Length; i++)
                {
                    char character = text[i];
                    uint glyphIndex = font.__n17694fd650e1cdf20b2cad3f(character);
                    // Characters with glyph index 0 are skipped without moving the cursor.
                    if (glyphIndex != 0U)
                    {
                        double advance = font.__n0099f0eac9b78c445a365992(glyphIndex);
                        double glyphOffset = cursor;
                        // Advances are scaled by fyc / 0.8690000176429749, the same factor used
                        // for contours, box corners and MeasureText. With fyc=2, the factor is
                        // about 2.3015.
                        cursor += advance * this.fyc * 1.0 / 0.8690000176429749;
                        List<List<sp>> contours = font.__nb3f993c01a176434a7cd2710(glyphIndex);
                        if (contours.Count != 0)
                        {
                            // bounds is taken from the raw font contours before the in-place
                            // transform below. Its four corners are transformed separately further
                            // down.
                            og bounds = new og(
                                new sp(contours.Min(contour => contour.Min(point => point.X)), contours.Min(contour => contour.Min(point => point.Y))),
                                new sp(contours.Max(contour => contour.Max(point => point.X)), contours.Max(contour => contour.Max(point => point.Y))));
                            sp origin = this.fya;
                            vl rotated = rotation.jau(new vl(glyphOffset, 0.0, 0.0));
                            sp glyphOrigin = origin + rotated.tkh;
                            // The contours are overwritten in place: each point is scaled, rotated
                            // through abq.jau with the text rotation, and offset by glyphOrigin.
                            for (int c = 0; c < contours.Count; c++)
                            {
                                for (int p = 0; p < contours[c].Count; p++)
                                {
                                    sp scaled = contours[c][p] * (double)this.fyc * 1.0 / 0.8690000176429749;
                                    rotated = rotation.jau(new vl(scaled.X, scaled.Y, 0.0));
                                    sp placed = rotated.tkh;
                                    placed += glyphOrigin;
                                    contours[c][p] = placed;
                                }
                            }
                            List<sp> box = new List<sp>();
                            box.Add(bounds.fbz);
                            box.Add(new sp(bounds.fca.X, bounds.fbz.Y));
                            box.Add(bounds.fca);
                            box.Add(new sp(bounds.fbz.X, bounds.fca.Y));
                            for (int corner = 0; corner < box.Count; corner++)
                            {
                                sp scaled = box[corner] * (double)this.fyc * 1.0 / 0.8690000176429749;
                                rotated = rotation.jau(new vl(scaled.X, scaled.Y, 0.0));
                                sp placed = rotated.tkh;
                                placed += glyphOrigin;
                                box[corner] = placed;
                            }
                            int containment = oh.fcr(box, clipRegion, 0);
                            if (containment != -1)
                            {
                                bool clipped = containment != 1;
                                acd glyph = new acd(glyphOrigin, this.fyb, this.fyc, acd.ace.UserDefined, this.fyf, character.ToString(), 0, this.fxz, false, false, false, clipped, 1f, 0f, 0f, null)
                                {
                                    jdq = this.fyg,
                                    jdr = this.fyh,
                                    jds = this.fyi
                                };
                                glyphs.Add(glyph);
                                // Only characters with a result other than 1 get fill pieces. Each
                                // piece is closed by repeating its first point when first and last
                                // differ, and an empty fbt result adds no outline.
                                if (containment != 1)
                                {
                                    List<List<sp>> shiftedRegion = new List<List<sp>>();
                                    foreach (List<sp> loop in clipRegion)
                                    {
                                        List<sp> shifted = new List<sp>();
                                        foreach (sp point in loop)
                                        {
                                            shifted.Add(point + new sp(0.0, -descent / 2.0));
                                        }
                                        shiftedRegion.Add(shifted);
                                    }
                                    od glyphShape = new od(contours);
                                    od regionShape = new od(shiftedRegion);
                                    List<List<sp>> pieces = regionShape.fbt(glyphShape, 0, false, 6).fbq();
                                    if (pieces.Count != 0)
                                    {
                                        List<List<sp>> closedPieces = new List<List<sp>>();
                                        foreach (List<sp> piece in pieces)
                                        {
                                            if (piece.First<sp>() != piece.Last<sp>())
                                            {
                                                piece.Add(piece.First<sp>());
                                            }
                                            closedPieces.Add(piece);
                                        }
                                        outlines.Add(closedPieces);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return (glyphs, outlines);
        }

        /// <summary>
        /// Returns false as soon as any character has glyph index 0. Otherwise the rectangle's
        /// width is the sum of the advances scaled by fyc / 0.8690000176429749, and its height is
        /// the font's line height scaled by fyc alone. The rectangle is shifted left by the
        /// alignment offset, rotated and moved to fya. Example: width 10 with fye 0 gives x from -5
        /// to 5 before rotation. Empty text keeps the five-point square and a zero width.
        /// </summary>
        private (bool, List<sp>, double) MeasureText(ao font)
        {
            List<sp> outline = new List<sp> { this.fya, this.fya + new sp(1.0, 0.0), this.fya + new sp(1.0, 1.0), this.fya + new sp(0.0, 1.0), this.fya };
            double textWidth = 0.0;
            if (this.fxy.Length > 0)
            {
                outline.Clear();
                double width = 0.0;
                double lineHeight = font.__n6b7cba50bda9cfa4ca80ac66();
                string text = this.fxy;
                for (int i = 0; i < text.Length; i++)
                {
                    char character = text[i];
                    uint glyphIndex = font.__n17694fd650e1cdf20b2cad3f(character);
                    if (glyphIndex == 0U)
                    {
                        return (false, outline, textWidth);
                    }
                    double advance = font.__n0099f0eac9b78c445a365992(glyphIndex);
                    width += advance;
                }
                width = width * this.fyc * 1.0 / 0.8690000176429749;
                lineHeight *= this.fyc;
                outline.Add(new sp(0.0, 0.0));
                outline.Add(new sp(width, 0.0));
                outline.Add(new sp(width, lineHeight));
                outline.Add(new sp(0.0, lineHeight));
                textWidth = width;
            }
            abq rotation = abq.jaq(this.fyb);
            double shift = 0.0;
            if (this.fye == 0)
            {
                shift = textWidth / 2.0;
            }
            else if (this.fye == acd.ace.Right)
            {
                shift = textWidth;
            }
            for (int i = 0; i < outline.Count; i++)
            {
                sp point = outline[i];
                vl rotated = rotation.jau(new vl(point.X - shift, point.Y, 0.0));
                outline[i] = new sp(rotated.X, rotated.Y) + this.fya;
            }
            return (true, outline, textWidth);
        }

        /// <summary>
        /// With fyj false, a single acd carries the whole text, including the width factor fyd.
        /// With fyj true, the prepared per-character acd entries get the layer assigned, and each
        /// fill outline becomes a qt using color and 0.1. When fcr returned -1 in the constructor,
        /// both lists are empty and nothing is added.
        /// </summary>
        public override void __neb60b3770e2e2eb7e36498c0(List<afl> entities, int color, int layer)
        {
            if (!this.fyj)
            {
                acd label = new acd(this.fya, this.fyb, this.fyc, this.fye, color, this.fxy, layer, this.fxz, false, false, false, false, 1f, 0f, 0f, null);
                label.jdq = this.fyg;
                label.jdr = this.fyh;
                label.jds = this.fyi;
                label.jdk = this.fyd;
                entities.Add((afl)label);
                return;
            }
            foreach (acd glyph in this.fyn)
            {
                glyph.kcv = layer;
                entities.Add((afl)glyph);
            }
            foreach (List<List<sp>> outline in this.fyo)
            {
                qt hatch = new qt(color, color, 0.1, layer, null, false);
                hatch.fog(outline, false, true);
                entities.Add((afl)hatch);
            }
        }
    }
}
