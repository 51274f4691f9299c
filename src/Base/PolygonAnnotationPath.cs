/*
 * Draws a "cloud" outline around a polygon annotation by placing arcs of a fixed radius along each
 * edge and joining arcs at each vertex. Draw sends annotations with the PolygonCloud intent to
 * DrawCloud and lets every other annotation draw itself. DrawCloud prepares the vertex list and
 * works out which way the arcs bulge. For a self-crossing outline it first splits the outline into
 * simple loops and starts from the loop with the largest area. DrawCloudOutline then walks the
 * edges and carries the previous edge's end angles in a CloudPointInfo so that each vertex arc can
 * join the next edge. All output goes through CloudDrawArc and CloudDrawLine, which raise the
 * DrawArc and DrawLine events when they have handlers and otherwise paint on the Graphics.
 * GraphicsPathFromCloud uses the DrawArc event to collect the arcs into Path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using PdfEditor.BLL;
using PdfEditor.Utils;

namespace PdfEditor.Base
{
	/// <summary>
	/// Path, CloseCloudPath and the two events are instance state shared by every drawing call on
	/// the same object.
	/// </summary>
	public class PolygonAnnotationPath
	{
		/// <summary>
		/// Receives the arcs collected by GraphicsPathFromCloud, which replaces this with a new
		/// GraphicsPath on each call, so a path returned earlier is never appended to afterwards.
		/// </summary>
		public GraphicsPath Path
		{
			get;
			set;
		}

		/// <summary>
		/// While any handler is attached, CloudDrawArc raises this event and skips its own red-pen
		/// drawing, so subscribers get every arc's bounds, start angle and sweep instead.
		/// </summary>
		public event DrawArcEventHandle DrawArc;

		/// <summary>
		/// While any handler is attached, CloudDrawLine raises this event in place of drawing the
		/// green edge line.
		/// </summary>
		public event DrawLineEventHandle DrawLine;

		/// <summary>
		/// When true, DrawCloud drops a repeated closing vertex and DrawCloudOutline also walks the
		/// edge from the last vertex back to the first.
		/// </summary>
		public bool CloseCloudPath
		{
			get;
			set;
		}

		/// <summary>
		/// Only the PolygonCloud intent is drawn as a cloud here; every other intent is drawn by
		/// the annotation itself.
		/// </summary>
		public void Draw(Graphics g, PolygonAnnotation annot)
		{
			PolyIntent polyIntent = annot.PolyIntent;
			if (polyIntent == PolyIntent.PolygonCloud)
			{
				this.DrawCloud(g, annot);
				return;
			}
			annot.Draw(g);
		}

		public void DrawCloud(Graphics g, PolygonAnnotation annot)
		{
			this.DrawCloud(g, annot.Vertices);
		}

		public void DrawCloud(Graphics g, List<PointF> vertices)
		{
			// Radius and arc offset angle come from the shared AppSetting.Insance, so all clouds
			// drawn through these overloads share one size.
			this.DrawCloud(g, vertices, AppSetting.Insance.CloudRadius, AppSetting.Insance.CloudAngle);
		}

		/// <summary>
		/// Returns null for annotations whose intent is not PolygonCloud, so callers must check
		/// before using the path.
		/// </summary>
		public GraphicsPath GraphicsPathFromCloud(PolygonAnnotation annot)
		{
			if (annot.PolyIntent == PolyIntent.PolygonCloud)
			{
				return this.GraphicsPathFromCloud(annot.Vertices);
			}
			return null;
		}

		/// <summary>
		/// Builds the path by running the normal cloud drawing with a null Graphics. Arcs are
		/// captured through a temporary DrawArc handler, and edge lines are not added to the path.
		/// </summary>
		public GraphicsPath GraphicsPathFromCloud(List<PointF> polygon)
		{
			this.Path = new GraphicsPath();
			// The handler is attached only for this one drawing pass and removed right after it,
			// so later Draw calls paint normally. Any handler attached from outside is still
			// invoked as well, and it receives a null Graphics.
			this.DrawArc += this.PolygonAnnotationPath_DrawArc;
			this.DrawCloud(null, polygon, AppSetting.Insance.CloudRadius, AppSetting.Insance.CloudAngle);
			this.DrawArc -= this.PolygonAnnotationPath_DrawArc;
			return this.Path;
		}

		/// <summary>
		/// Appends each arc exactly as CloudDrawArc reports it; the null check covers a Path that
		/// was never created.
		/// </summary>
		private void PolygonAnnotationPath_DrawArc(object sender, DrawArcEventsArgs e)
		{
			if (this.Path != null)
			{
				this.Path.AddArc(e.Bounds, e.StartAngle, e.SweepAngle);
			}
		}

		/// <summary>
		/// Inputs with fewer than two points draw nothing. Otherwise the method decides the
		/// starting vertex and the bulge direction (the unLine flag), then hands off to
		/// DrawCloudOutline.
		/// </summary>
		private void DrawCloud(Graphics g, List<PointF> polygon, int radius, float angle)
		{
			if (polygon == null || polygon.Count < 2)
			{
				return;
			}
			List<PointF> list = null;
			// The closing duplicate is removed from a copy, so the caller's vertex list is never
			// changed.
			if (this.CloseCloudPath && polygon[0] == polygon[polygon.Count - 1])
			{
				list = new List<PointF>();
				list.AddRange(polygon);
				list.RemoveAt(list.Count - 1);
			}
			else
			{
				list = polygon;
			}
			// For a crossing outline, the side test uses the largest simple loop, because the
			// inside of the whole self-crossing shape is not well defined.
			if (PolygonAnnotationPath.IsIntersectSelfPolygon(list.ToArray()))
			{
				List<List<PointNode>> simplePolygons = PolygonAnnotationPath.GetSimplePolygons(list);
				int num = 0;
				// num receives the source index of the vertex where the largest loop starts, or 0
				// when no loop has positive area.
				List<PointF> maxAreaPolygon = PolygonAnnotationPath.GetMaxAreaPolygon(simplePolygons, out num);
				if (maxAreaPolygon == null || maxAreaPolygon.Count < 2)
				{
					return;
				}
				// The midpoint of the loop's first edge is moved one unit off that edge: left if
				// the edge is vertical, otherwise up. For the edge (0,0)-(10,0) the test point is
				// (5,-1). Whether that point is inside decides the sweep direction.
				PointF midpoint = GraphUtil.GetMidpoint(maxAreaPolygon[0], maxAreaPolygon[1]);
				PointF pointF = maxAreaPolygon[0];
				if (pointF.X == maxAreaPolygon[1].X)
				{
					midpoint.X -= 1f;
				}
				else
				{
					midpoint.Y -= 1f;
				}
				// Rotates the full vertex list so drawing starts at vertex num. With 5 vertices
				// and num 2, the order becomes 2,3,4,0,1. The whole outline is drawn, not only the
				// largest loop.
				int count = list.Count;
				List<PointF> list2 = new List<PointF>();
				for (int i = num; i < count; i++)
				{
					list2.Add(list[i]);
				}
				for (int j = 0; j < num; j++)
				{
					list2.Add(list[j]);
				}
				// A point inside gives unLine false and a point outside gives true. GetSweepAngle
				// turns this flag into the sign of the arcs' sweep.
				if (PolygonAnnotationPath.PointInPolygon(midpoint, maxAreaPolygon))
				{
					this.DrawCloudOutline(g, list2.ToArray(), radius, angle, false);
				}
				else
				{
					this.DrawCloudOutline(g, list2.ToArray(), radius, angle, true);
				}
				return;
			}
			// A simple outline gets the same one-unit side test on its own first edge. With only
			// two points PointInPolygon returns false, so unLine is true.
			PointF midpoint2 = GraphUtil.GetMidpoint(list[0], list[1]);
			PointF pointF2 = list[0];
			if (pointF2.X == list[1].X)
			{
				midpoint2.X -= 1f;
			}
			else
			{
				midpoint2.Y -= 1f;
			}
			if (PolygonAnnotationPath.PointInPolygon(midpoint2, list))
			{
				this.DrawCloudOutline(g, list.ToArray(), radius, angle, false);
				return;
			}
			this.DrawCloudOutline(g, list.ToArray(), radius, angle, true);
		}

		/// <summary>
		/// Splits an outline into simple loops. Each crossing between non-adjacent edges is
		/// inserted as an extra node after the vertex that starts its edge. The walk then cuts out
		/// a loop each time it meets a crossing it has already seen. If edges 0 and 2 of a
		/// four-vertex outline cross at X, the nodes become v0,X,v1,v2,X,v3, and the result is the
		/// loops X,v1,v2,X and v0,X,v3,v0.
		/// </summary>
		private static List<List<PointNode>> GetSimplePolygons(List<PointF> polygon)
		{
			List<List<PointNode>> list = new List<List<PointNode>>();
			List<PointNode> list2 = new List<PointNode>();
			for (int i = 0; i < polygon.Count; i++)
			{
				list2.Add(new PointNode
				{
					Location = polygon[i],
					SrcIndex = i
				});
			}
			if (PolygonAnnotationPath.IsIntersectSelfPolygon(polygon.ToArray()))
			{
				List<PointNode> list3 = new List<PointNode>();
				// j is the vertex count. Edge k is tested against the j-3 edges that start two
				// positions after it, so edges sharing a vertex with it are skipped.
				for (int j = polygon.Count, k = 0; k < j; k++)
				{
					list3.Clear();
					for (int l = k + 2, m = j - 3; m > 0; m--, l++)
					{
						PointF pt = polygon[l % j];
						PointF pt2 = polygon[(l + 1) % j];
						if (GraphUtil.IsIntersect(polygon[k], polygon[(k + 1) % j], pt, pt2))
						{
							PointF pointOfIntersection = GraphUtil.GetPointOfIntersection(polygon[k], polygon[(k + 1) % j], pt, pt2);
							PointNode pointNode = new PointNode();
							pointNode.IsIntersectPoint = true;
							pointNode.Location = pointOfIntersection;
							Line l2 = new Line
							{
								pt1 = polygon[k],
								pt2 = polygon[(k + 1) % j]
							};
							Line l3 = new Line
							{
								pt1 = pt,
								pt2 = pt2
							};
							pointNode.L1 = l2;
							pointNode.L2 = l3;
							// Len is the distance from the edge's start vertex, used to order
							// several crossings along the same edge.
							pointNode.Len = Math.Sqrt((double)((pointOfIntersection.X - polygon[k].X) * (pointOfIntersection.X - polygon[k].X) + (pointOfIntersection.Y - polygon[k].Y) * (pointOfIntersection.Y - polygon[k].Y)));
							bool flag = false;
							// Insertion sort by Len; a crossing at equal distance goes before the
							// one already listed.
							for (int n = 0; n < list3.Count; n++)
							{
								if (pointNode.Len <= list3[n].Len)
								{
									list3.Insert(n, pointNode);
									flag = true;
									break;
								}
							}
							if (!flag)
							{
								list3.Add(pointNode);
							}
						}
					}
					// (list2.Count - polygon.Count) is the number of crossings already inserted,
					// so num2 is the slot right after vertex k. Inserting from the farthest
					// crossing down to the nearest at one index leaves them in ascending order.
					// For the last edge that slot is the end of the list, so the while loop below
					// appends them instead.
					if (list3.Count > 0)
					{
						int num = list3.Count - 1;
						for (int num2 = k + 1 + list2.Count - polygon.Count; num2 < list2.Count; num2++)
						{
							for (; num >= 0; num--)
							{
								list2.Insert(num2, list3[num]);
							}
						}
						while (num >= 0)
						{
							list2.Add(list3[num]);
							num--;
						}
					}
				}
				// Each crossing appears twice in list2, once from each of its two edges. The
				// second occurrence closes a loop.
				List<PointNode> list4 = new List<PointNode>();
				int num3 = 0;
				int count = list2.Count;
				while (num3 < count)
				{
					PointNode pointNode2 = list2[num3];
					if (pointNode2.IsIntersectPoint)
					{
						int num4 = 0;
						int count2 = list4.Count;
						PointNode pointNode3 = new PointNode();
						while (num4 < count2)
						{
							pointNode3 = list4[num4];
							// A match means this crossing was already passed. Every node from the
							// earlier occurrence to the end of list4 is moved out as a loop closed
							// by the current node.
							if (pointNode3.IsIntersectPoint && PolygonAnnotationPath.IsSamePointNode(pointNode3, pointNode2))
							{
								List<PointNode> list5 = new List<PointNode>();
								for (int o = num4; o < count2; count2--)
								{
									list5.Add(list4[o]);
									list4.RemoveAt(o);
								}
								list5.Add(pointNode2);
								list.Add(list5);
							}
							num4++;
						}
					}
					// The crossing node also stays in the outer walk, so the remaining outline
					// still passes through that point.
					list4.Add(pointNode2);
					num3++;
				}
				// The outer remainder is closed by repeating its first node, like the loops cut
				// out above.
				list4.Add(list4[0]);
				list.Add(list4);
			}
			else
			{
				list.Add(list2);
			}
			return list;
		}

		/// <summary>
		/// Two crossing nodes are the same point when they lie on the same pair of lines in either
		/// order. This is needed because each crossing is found once from each edge, with L1 and L2
		/// swapped.
		/// </summary>
		private static bool IsSamePointNode(PointNode n1, PointNode n2)
		{
			return n1.L1 != null && n1.L2 != null && n2.L1 != null && n2.L2 != null && ((GraphUtil.IsSameLine(n1.L1, n2.L1) && GraphUtil.IsSameLine(n1.L2, n2.L2)) || (GraphUtil.IsSameLine(n1.L2, n2.L1) && GraphUtil.IsSameLine(n1.L1, n2.L2)));
		}

		/// <summary>
		/// Needs at least two points. Arc centres are spaced 2*radius*cos(angle) apart along each
		/// edge. Middle arcs are drawn by DrawCloudLineMid, the last arc of each edge is trimmed by
		/// GetEndAngle, and GetJunctionAngle fills each vertex from the previous edge's end angle.
		/// </summary>
		private void DrawCloudOutline(Graphics g, PointF[] polygon, int radius, float angle, bool unLine)
		{
			int num = polygon.Length;
			List<PointF> list = null;
			CloudPointInfo preLineInfo = new CloudPointInfo();
			PointF ptStart = PointF.Empty;
			PointF ptEnd = PointF.Empty;
			// flag records whether the edge just handled runs leftward; later edges compare their
			// direction with it.
			bool flag = polygon[1].X < polygon[0].X;
			// For radius 10 and angle 30 the spacing is 20*cos 30° ≈ 17.32, so neighbouring
			// circles overlap.
			list = PolygonAnnotationPath.GetCloudKeyPoints(polygon[0], polygon[1], 2f * (float)radius * Convert.ToSingle(Math.Cos((double)(angle / 180f) * 3.1415926535897931)));
			float startAngle = PolygonAnnotationPath.GetStartAngle(polygon[0], polygon[1]);
			int num2 = 0;
			float sweepAngle = PolygonAnnotationPath.GetSweepAngle(polygon[0], polygon[1], unLine, out num2);
			// num3 and singn keep the first edge's start angle and sign for the closing junction
			// at vertex 0.
			float num3 = startAngle;
			int singn = num2;
			preLineInfo.StartAngle = startAngle;
			// Turns the arcs by angle toward the sweep and shortens the sweep by the same amount:
			// start 180 with sweep +180 and angle 30 becomes 210 with 150.
			startAngle += angle * (float)num2;
			sweepAngle -= angle * (float)num2;
			this.DrawCloudLineMid(g, list, radius, startAngle, sweepAngle);
			preLineInfo.MidStartAngle = startAngle;
			preLineInfo.Singn = num2;
			preLineInfo.SweepAngle = sweepAngle;
			float endAngle = 0f;
			// The last arc is centred on the second-to-last key point. Its sweep is cut by
			// endAngle and lengthened by 30. At full spacing with angle 30, endAngle is also 30,
			// so the sweep stays 150. With a gap of one radius, endAngle is 60 and the sweep
			// becomes 120, or -120 for a sweep of -150.
			if (list.Count >= 2)
			{
				endAngle = PolygonAnnotationPath.GetEndAngle(list, (float)radius);
				preLineInfo.EndAngle = endAngle;
				ptStart = list[list.Count - 2];
				ptEnd = list[list.Count - 1];
				sweepAngle = ((sweepAngle < 0f) ? (sweepAngle + endAngle - 30f) : (sweepAngle - endAngle + 30f));
				this.CloudDrawArc(g, new RectangleF(ptStart.X - (float)radius, ptStart.Y - (float)radius, (float)(radius * 2), (float)(radius * 2)), startAngle, sweepAngle);
				preLineInfo.StartAngle = startAngle - angle * (float)num2;
				startAngle -= angle * (float)num2;
				startAngle += endAngle * (float)num2;
				// EndAngleOfCoordinate is the raw start angle turned by endAngle toward the sweep,
				// brought into [0,360). For start 180, sign 1 and endAngle 60 it is 240, and the
				// next vertex arc starts there.
				preLineInfo.EndAngleOfCoordinate = (startAngle + 360f) % 360f;
			}
			preLineInfo.UnLine = unLine;
			// flag2 keeps the first edge's unLine for the closing junction and for the
			// vertical-edge rule below.
			bool flag2 = unLine;
			// Edge lines reach only DrawLine handlers or a non-null Graphics.
			this.CloudDrawLine(g, polygon[0], polygon[1]);
			float startAngle2 = 0f;
			float sweepAngle2 = 0f;
			int i = 1;
			// Without CloseCloudPath the walk stops at edge num-2 to num-1. The edge from the last
			// vertex back to vertex 0 then gets no line and no middle arcs.
			int num4 = this.CloseCloudPath ? num : (num - 1);
			while (i < num4)
			{
				ptStart = polygon[i];
				ptEnd = polygon[(i + 1) % num];
				this.CloudDrawLine(g, ptStart, ptEnd);
				// unLine flips whenever this edge's horizontal direction differs from flag. A
				// vertical edge counts as leftward when the first unLine was true, and as
				// rightward otherwise.
				if (flag2)
				{
					unLine = ((!flag) ? ((ptEnd.X <= ptStart.X) ? (!unLine) : unLine) : ((ptEnd.X <= ptStart.X) ? unLine : (!unLine)));
				}
				else
				{
					unLine = ((!flag) ? ((ptEnd.X < ptStart.X) ? (!unLine) : unLine) : ((ptEnd.X < ptStart.X) ? unLine : (!unLine)));
				}
				list = PolygonAnnotationPath.GetCloudKeyPoints(ptStart, ptEnd, 2f * (float)radius * Convert.ToSingle(Math.Cos((double)(angle / 180f) * 3.1415926535897931)));
				startAngle = PolygonAnnotationPath.GetStartAngle(ptStart, ptEnd);
				sweepAngle = PolygonAnnotationPath.GetSweepAngle(ptStart, ptEnd, unLine, out num2);
				// GetJunctionAngle must run before preLineInfo is overwritten below, because it
				// reads the previous edge's angles and also writes into preLineInfo.
				PolygonAnnotationPath.GetJunctionAngle(polygon[i - 1], ptStart, ptEnd, preLineInfo, startAngle, unLine, out startAngle2, out sweepAngle2);
				// The junction sweep is shortened by the offset angle toward the new edge's sign,
				// like the middle arcs.
				sweepAngle2 -= angle * (float)num2;
				this.CloudDrawArc(g, new RectangleF(ptStart.X - (float)radius, ptStart.Y - (float)radius, (float)(radius * 2), (float)(radius * 2)), startAngle2, sweepAngle2);
				startAngle += angle * (float)num2;
				sweepAngle -= angle * (float)num2;
				this.DrawCloudLineMid(g, list, radius, startAngle, sweepAngle);
				if (list.Count >= 2)
				{
					ptStart = list[list.Count - 2];
					ptEnd = list[list.Count - 1];
					preLineInfo.SweepAngle = sweepAngle;
					endAngle = PolygonAnnotationPath.GetEndAngle(list, (float)radius);
					sweepAngle = ((sweepAngle < 0f) ? (sweepAngle + endAngle - 30f) : (sweepAngle - endAngle + 30f));
					this.CloudDrawArc(g, new RectangleF(ptStart.X - (float)radius, ptStart.Y - (float)radius, (float)(radius * 2), (float)(radius * 2)), startAngle, sweepAngle);
					preLineInfo.Singn = num2;
					preLineInfo.MidStartAngle = startAngle;
					preLineInfo.OffsetAngle = angle;
					preLineInfo.StartAngle = (startAngle - angle * (float)num2 + 360f) % 360f;
					startAngle -= angle * (float)num2;
					startAngle += endAngle * (float)num2;
					preLineInfo.EndAngleOfCoordinate = (startAngle + 360f) % 360f;
					preLineInfo.UnLine = unLine;
					// The last two key points lie along this edge, so flag becomes whether this
					// edge runs leftward. If the edge had fewer than two key points, flag and the
					// angles in preLineInfo keep the values from the earlier edge.
					flag = (ptEnd.X < ptStart.X);
				}
				i++;
			}
			// The closing junction at vertex 0 joins the last edge to the first one using the
			// saved num3 and flag2. It is centred on ptEnd, the end point of the last edge walked.
			ptStart = polygon[polygon.Length - 1];
			PolygonAnnotationPath.GetJunctionAngle(ptStart, polygon[0], polygon[1], preLineInfo, num3, flag2, out startAngle2, out sweepAngle2);
			sweepAngle2 -= angle * (float)singn;
			this.CloudDrawArc(g, new RectangleF(ptEnd.X - (float)radius, ptEnd.Y - (float)radius, (float)(radius * 2), (float)(radius * 2)), startAngle2, sweepAngle2);
		}

		/// <summary>
		/// Event handlers take priority. Without handlers the arc is painted only when g is not
		/// null; a null g with no handler draws nothing.
		/// </summary>
		private void CloudDrawArc(Graphics g, RectangleF bounds, float startAngle, float sweepAngle)
		{
			if (this.DrawArc != null)
			{
				this.DrawArc(this, new DrawArcEventsArgs(g, bounds, startAngle, sweepAngle));
				return;
			}
			if (g != null)
			{
				g.DrawArc(Pens.Red, bounds, startAngle, sweepAngle);
			}
		}

		/// <summary>
		/// Same dispatch as CloudDrawArc, for straight edge lines.
		/// </summary>
		private void CloudDrawLine(Graphics g, PointF startPt, PointF endPt)
		{
			if (this.DrawLine != null)
			{
				this.DrawLine(this, new DrawLineEventsArgs(g, startPt, endPt));
				return;
			}
			if (g != null)
			{
				g.DrawLine(Pens.Green, startPt, endPt);
			}
		}

		/// <summary>
		/// Draws arcs only at key points 1 to Count-3. Index 0 is the vertex and is covered by the
		/// junction arc, and Count-2 gets the trimmed end arc. For key points at x = 10, 27.32,
		/// 44.64, 50 only 27.32 is drawn here.
		/// </summary>
		private void DrawCloudLineMid(Graphics g, List<PointF> points, int radius, float startAngle, float sweepAngle)
		{
			int i = 1;
			int num = points.Count - 2;
			PointF empty = PointF.Empty;
			while (i < num)
			{
				empty = points[i];
				this.CloudDrawArc(g, new RectangleF(empty.X - (float)radius, empty.Y - (float)radius, (float)(radius * 2), (float)(radius * 2)), startAngle, sweepAngle);
				i++;
			}
		}

		/// <summary>
		/// Draws one edge as a standalone cloud: a half circle at the first key point, the middle
		/// arcs offset by angle, and an end arc trimmed like in DrawCloudOutline. It returns the
		/// sign and angles for the next edge, or null when there are fewer than two key points. The
		/// start angle and sign follow the same cases as GetStartAngle and GetSweepAngle.
		/// </summary>
		private CloudPointInfo DrawCloudLine(Graphics g, PointF ptStart, PointF ptEnd, int radius, float angle, bool upLine, CloudPointInfo preLineInfo)
		{
			List<PointF> cloudKeyPoints = PolygonAnnotationPath.GetCloudKeyPoints(ptStart, ptEnd, 2f * (float)radius * (float)Math.Cos((double)(angle / 180f) * 3.1415926535897931));
			if (cloudKeyPoints.Count < 2)
			{
				return null;
			}
			CloudPointInfo cloudPointInfo = new CloudPointInfo();
			double num = (double)(ptEnd.Y - ptStart.Y);
			double num2 = (double)(ptEnd.X - ptStart.X);
			float num3 = 0f;
			int num4 = upLine ? 1 : -1;
			double num5 = 0.0;
			if (num2 == 0.0)
			{
				num5 = 1.5707963267948966;
			}
			else
			{
				num5 = Math.Atan(Math.Abs(num / num2));
			}
			num3 = (float)(num5 / 3.1415926535897931 * 180.0);
			if (ptStart.X < ptEnd.X)
			{
				if (ptStart.Y < ptEnd.Y)
				{
					num3 = 180f + num3;
				}
				else if (ptStart.Y == ptEnd.Y)
				{
					num3 = 180f;
				}
				else
				{
					num3 = 180f - num3;
				}
			}
			else if (ptStart.X > ptEnd.X)
			{
				if (ptStart.Y < ptEnd.Y)
				{
					num3 = 0f - num3;
					num4 = -num4;
				}
				else if (ptStart.Y == ptEnd.Y)
				{
					num3 = 0f;
					num4 = -num4;
				}
				else
				{
					num4 = -num4;
				}
			}
			else if (ptStart.Y < ptEnd.Y)
			{
				num3 = 0f - num3;
				num4 = -num4;
			}
			PointF pointF = cloudKeyPoints[0];
			float num6 = 180f * (float)num4;
			this.CloudDrawArc(g, new RectangleF(pointF.X - (float)radius, pointF.Y - (float)radius, (float)(radius * 2), (float)(radius * 2)), num3, num6);
			num3 += angle * (float)num4;
			num6 -= angle * (float)num4;
			cloudPointInfo.Singn = num4;
			cloudPointInfo.StartAngle = num3;
			cloudPointInfo.SweepAngle = num6;
			int num7 = 1;
			int count = cloudKeyPoints.Count - 2;
			while (num7 < count)
			{
				pointF = cloudKeyPoints[num7];
				this.CloudDrawArc(g, new RectangleF(pointF.X - (float)radius, pointF.Y - (float)radius, (float)(radius * 2), (float)(radius * 2)), num3, num6);
				num7++;
			}
			PointF pointF2 = cloudKeyPoints[cloudKeyPoints.Count - 2];
			PointF pointF3 = cloudKeyPoints[cloudKeyPoints.Count - 1];
			num = (double)(pointF2.Y - pointF3.Y);
			num2 = (double)(pointF2.X - pointF3.X);
			// Same end-angle formula as GetEndAngle, acos of half the last gap over the radius, in
			// degrees.
			double num8 = (float)Math.Acos(Math.Abs(Math.Sqrt(num2 * num2 + num * num) / 2.0 / (double)radius));
			float num9 = (float)(num8 / 3.1415926535897931 * 180.0);
			this.CloudDrawArc(g, new RectangleF(pointF2.X - (float)radius, pointF2.Y - (float)radius, (float)(radius * 2), (float)(radius * 2)), num3, (num6 < 0f) ? (num6 + num9 - 30f) : (num6 - num9 + 30f));
			cloudPointInfo.EndAngle = num9;
			cloudPointInfo.OffsetAngle = angle;
			return cloudPointInfo;
		}

		/// <summary>
		/// Moves both ends of the segment outward along its direction by radius and truncates the
		/// results to whole numbers. From (10,10) to (40,50) with radius 10, the offsets are 6 in X
		/// and 8 in Y, giving (4,2) and (46,58). Nothing is written if either point is (0,0).
		/// </summary>
		private void GetCloudEndPoints(PointF ptStart, PointF ptEnd, int radius, ref PointF start, ref PointF end)
		{
			if (!ptStart.IsEmpty && !ptEnd.IsEmpty)
			{
				float num = Math.Abs(ptEnd.Y - ptStart.Y);
				float num2 = Math.Abs(ptEnd.X - ptStart.X);
				double num3 = Math.Sqrt(num * num + num2 * num2);
				double num4 = (double)(radius * num) / num3;
				double num5 = (double)(radius * num2) / num3;
				if (ptStart.X < ptEnd.X)
				{
					start.X = (float)(int)((double)ptStart.X - num5);
					end.X = (float)(int)((double)ptEnd.X + num5);
				}
				else if (ptEnd.X == ptStart.X)
				{
					start.X = (end.X = ptEnd.X);
				}
				else
				{
					start.X = (float)(int)((double)ptStart.X + num5);
					end.X = (float)(int)((double)ptEnd.X - num5);
				}
				if (ptStart.Y < ptEnd.Y)
				{
					start.Y = (float)(int)((double)ptStart.Y - num4);
					end.Y = (float)(int)((double)ptEnd.Y + num4);
				}
				else if (ptStart.Y == ptEnd.Y)
				{
					start.Y = (end.Y = ptEnd.Y);
				}
				else
				{
					start.Y = (float)(int)((double)ptStart.Y + num4);
					end.Y = (float)(int)((double)ptEnd.Y - num4);
				}
			}
		}

		/// <summary>
		/// Places points from ptStart toward ptEnd, step apart, until the leading axis passes
		/// ptEnd, then adds ptEnd itself. From (10,10) to (50,10) with step 17.32 the points are x
		/// = 10, 27.32, 44.64, 50. Equal endpoints give only ptEnd. If either endpoint is (0,0),
		/// which PointF.IsEmpty treats as empty, the list is empty.
		/// </summary>
		private static List<PointF> GetCloudKeyPoints(PointF ptStart, PointF ptEnd, float step)
		{
			List<PointF> list = new List<PointF>();
			if (!ptStart.IsEmpty && !ptEnd.IsEmpty)
			{
				float num = Math.Abs(ptEnd.Y - ptStart.Y);
				float num2 = Math.Abs(ptEnd.X - ptStart.X);
				double num3 = Math.Sqrt(num * num + num2 * num2);
				float num4 = step * num / (float)num3;
				float num5 = step * num2 / (float)num3;
				PointF empty = PointF.Empty;
				empty.X = ptStart.X;
				empty.Y = ptStart.Y;
				// Each case steps along the known signs of the edge direction. X is the stop axis
				// unless the edge is vertical.
				if (ptStart.X < ptEnd.X && ptStart.Y < ptEnd.Y)
				{
					while (empty.X < ptEnd.X)
					{
						list.Add(empty);
						empty.X += num5;
						empty.Y += num4;
					}
				}
				else if (ptStart.X < ptEnd.X && ptStart.Y == ptEnd.Y)
				{
					while (empty.X < ptEnd.X)
					{
						list.Add(empty);
						empty.X += num5;
					}
				}
				else if (ptStart.X < ptEnd.X && ptStart.Y > ptEnd.Y)
				{
					while (empty.X < ptEnd.X)
					{
						list.Add(empty);
						empty.X += num5;
						empty.Y -= num4;
					}
				}
				else if (ptStart.X == ptEnd.X && ptStart.Y < ptEnd.Y)
				{
					while (empty.Y < ptEnd.Y)
					{
						list.Add(empty);
						empty.Y += num4;
					}
				}
				else if (ptStart.X != ptEnd.X || ptStart.Y != ptEnd.Y)
				{
					if (ptStart.X == ptEnd.X && ptStart.Y > ptEnd.Y)
					{
						while (empty.Y > ptEnd.Y)
						{
							list.Add(empty);
							empty.Y -= num4;
						}
					}
					else if (ptStart.X > ptEnd.X && ptStart.Y < ptEnd.Y)
					{
						while (empty.X > ptEnd.X)
						{
							list.Add(empty);
							empty.X -= num5;
							empty.Y += num4;
						}
					}
					else if (ptStart.X > ptEnd.X && ptStart.Y == ptEnd.Y)
					{
						while (empty.X > ptEnd.X)
						{
							list.Add(empty);
							empty.X -= num5;
						}
					}
					else if (ptStart.X > ptEnd.X && ptStart.Y > ptEnd.Y)
					{
						while (empty.X > ptEnd.X)
						{
							list.Add(empty);
							empty.X -= num5;
							empty.Y -= num4;
						}
					}
				}
				list.Add(ptEnd);
			}
			return list;
		}

		/// <summary>
		/// Returns in degrees the direction from ptEnd back to ptStart, with angles measured as
		/// atan2 of the Y and X differences. (0,0) to (10,0) gives 180, (0,0) to (10,10) gives 225,
		/// and (10,0) to (0,10) gives -45. The range is -90 to 270, and equal points give 90.
		/// </summary>
		private static float GetStartAngle(PointF ptStart, PointF ptEnd)
		{
			double num = (double)(ptEnd.Y - ptStart.Y);
			double num2 = (double)(ptEnd.X - ptStart.X);
			float result = 0f;
			double num3 = 0.0;
			if (num2 == 0.0)
			{
				num3 = 1.5707963267948966;
			}
			else
			{
				num3 = Math.Atan(Math.Abs(num / num2));
			}
			result = (float)(num3 / 3.1415926535897931 * 180.0);
			if (ptStart.X < ptEnd.X)
			{
				if (ptStart.Y < ptEnd.Y)
				{
					result = 180f + result;
				}
				else if (ptStart.Y == ptEnd.Y)
				{
					result = 180f;
				}
				else
				{
					result = 180f - result;
				}
			}
			else if (ptStart.X > ptEnd.X)
			{
				if (ptStart.Y < ptEnd.Y)
				{
					result = 0f - result;
				}
				else if (ptStart.Y == ptEnd.Y)
				{
					result = 0f;
				}
			}
			else if (ptStart.Y < ptEnd.Y)
			{
				result = 0f - result;
			}
			return result;
		}

		/// <summary>
		/// Starts from +180 when upLine is true and -180 otherwise. The sign is flipped for edges
		/// running leftward, and for vertical edges running down (Y increasing). For a rightward
		/// edge with upLine true the result is +180 and singn is 1.
		/// </summary>
		private static float GetSweepAngle(PointF ptStart, PointF ptEnd, bool upLine, out int singn)
		{
			singn = (upLine ? 1 : -1);
			if (ptStart.X > ptEnd.X)
			{
				if (ptStart.Y < ptEnd.Y)
				{
					singn = -singn;
				}
				else if (ptStart.Y == ptEnd.Y)
				{
					singn = -singn;
				}
				else
				{
					singn = -singn;
				}
			}
			else if (ptStart.X == ptEnd.X && ptStart.Y < ptEnd.Y)
			{
				singn = -singn;
			}
			return 180f * (float)singn;
		}

		/// <summary>
		/// Needs at least two points. Gives the angle whose cosine is half the last gap divided by
		/// radius. A gap of 17.32 with radius 10 gives 30, and a gap of 10 gives 60.
		/// </summary>
		private static float GetEndAngle(List<PointF> points, float radius)
		{
			PointF pointF = points[points.Count - 2];
			PointF pointF2 = points[points.Count - 1];
			float num = pointF.Y - pointF2.Y;
			float num2 = pointF.X - pointF2.X;
			double num3 = (float)Math.Acos(Math.Abs(Math.Sqrt((double)(num2 * num2 + num * num)) / 2.0 / (double)radius));
			return (float)(num3 / 3.1415926535897931 * 180.0);
		}

		/// <summary>
		/// The vertex arc always starts at the previous edge's EndAngleOfCoordinate. num is turned
		/// into the forward direction of pt1 to pt2 in [0,360): (0,0) to (10,10) gives 45, and
		/// (0,10) to (10,0) gives 135+180 = 315. The sweep is then chosen from the edge's quadrant,
		/// the GraphUtil.IsDeasil result for the three points, and the previous and current unLine
		/// flags.
		/// </summary>
		private static void GetJunctionAngle(PointF pt, PointF pt1, PointF pt2, CloudPointInfo preLineInfo, float startAngle, bool unLine, out float resStartAngle, out float resSweepAngle)
		{
			bool flag = GraphUtil.IsDeasil(pt, pt1, pt2);
			resStartAngle = preLineInfo.EndAngleOfCoordinate;
			float num = 0f;
			resSweepAngle = 0f;
			PointF pointF = pt1;
			float x = pointF.X;
			PointF pointF2 = pt2;
			if (x <= pointF2.X)
			{
				PointF pointF3 = pt1;
				float y = pointF3.Y;
				PointF pointF4 = pt2;
				if (y <= pointF4.Y)
				{
					// Edges going right and down: a start angle of 225 becomes 45, and a vertical
					// downward edge with -90 becomes 90.
					num = ((!(startAngle >= 180f)) ? Math.Abs(startAngle) : (startAngle - 180f));
					if (flag)
					{
						// StartAngleOfCoordinate is set only on this branch. It stays on
						// preLineInfo, so branches that read it at later vertices see the value
						// from the last time this branch ran.
						preLineInfo.StartAngleOfCoordinate = ((!(preLineInfo.StartAngle > 0f) || !(preLineInfo.StartAngle < 180f)) ? ((preLineInfo.StartAngle + 360f) % 360f - 180f) : preLineInfo.StartAngle);
						if (!preLineInfo.UnLine)
						{
							if (unLine)
							{
								resSweepAngle = 360f - (preLineInfo.EndAngleOfCoordinate - num);
							}
							else if (preLineInfo.EndAngleOfCoordinate < num || preLineInfo.EndAngleOfCoordinate > 270f || num > preLineInfo.StartAngle)
							{
								resSweepAngle = 360f - Math.Abs(num - resStartAngle);
								if (resSweepAngle < 180f)
								{
									resSweepAngle = 360f - resSweepAngle;
								}
								resSweepAngle = 0f - resSweepAngle;
							}
							else
							{
								resSweepAngle = num - resStartAngle;
							}
						}
						else if (unLine)
						{
							resSweepAngle = 360f - Math.Abs(preLineInfo.EndAngleOfCoordinate - num);
						}
						else if (preLineInfo.EndAngleOfCoordinate < num || preLineInfo.EndAngleOfCoordinate > 270f || num > preLineInfo.StartAngleOfCoordinate)
						{
							resSweepAngle = 360f - Math.Abs(num - resStartAngle);
							if (resSweepAngle < 180f)
							{
								resSweepAngle = 360f - resSweepAngle;
							}
							resSweepAngle = 0f - resSweepAngle;
						}
						else
						{
							resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
						}
					}
					else if (!preLineInfo.UnLine)
					{
						if (unLine)
						{
							if (preLineInfo.EndAngleOfCoordinate > num)
							{
								resSweepAngle = 360f - Math.Abs(num - resStartAngle);
							}
							else
							{
								resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
							}
						}
						else if ((num < preLineInfo.EndAngleOfCoordinate && preLineInfo.StartAngle > 270f) || (num < preLineInfo.StartAngle && preLineInfo.StartAngle < 180f))
						{
							resSweepAngle = 360f - (preLineInfo.EndAngleOfCoordinate - num);
						}
						else
						{
							resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
						}
					}
					else if (unLine)
					{
						resSweepAngle = 360f - Math.Abs(num - preLineInfo.EndAngleOfCoordinate);
					}
					else if (num > preLineInfo.EndAngleOfCoordinate)
					{
						resSweepAngle = 0f - (360f - (num - preLineInfo.EndAngleOfCoordinate));
					}
					else
					{
						resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
					}
				}
				else
				{
					// Edges going right and up: adding 180 reverses the backward direction from
					// GetStartAngle, so 135 becomes 315.
					num = startAngle + 180f;
					if (flag)
					{
						if (!preLineInfo.UnLine)
						{
							if (unLine)
							{
								if (num < preLineInfo.EndAngleOfCoordinate)
								{
									resSweepAngle = 360f - (preLineInfo.EndAngleOfCoordinate - num);
								}
								else
								{
									resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
								}
							}
							else if (num > preLineInfo.EndAngleOfCoordinate)
							{
								resSweepAngle = 0f - (preLineInfo.EndAngleOfCoordinate + 360f - num);
							}
							else
							{
								resSweepAngle = num - resStartAngle;
							}
						}
						else if (unLine)
						{
							resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
						}
						else if ((preLineInfo.EndAngleOfCoordinate < num && preLineInfo.EndAngleOfCoordinate > 180f) || (num > preLineInfo.StartAngleOfCoordinate && preLineInfo.StartAngleOfCoordinate > 270f) || (num > preLineInfo.StartAngleOfCoordinate && num < 180f))
						{
							resSweepAngle = Math.Abs(num - resStartAngle);
							if (resSweepAngle < 180f)
							{
								resSweepAngle = 360f - resSweepAngle;
							}
							resSweepAngle = 0f - resSweepAngle;
						}
						else
						{
							resSweepAngle = Math.Abs(num - resStartAngle);
							if (resSweepAngle > 180f)
							{
								resSweepAngle = 360f - resSweepAngle;
							}
							resSweepAngle = 0f - resSweepAngle;
						}
					}
					else if (preLineInfo.UnLine)
					{
						if (unLine)
						{
							if (num < preLineInfo.EndAngleOfCoordinate)
							{
								resSweepAngle = 360f - (preLineInfo.EndAngleOfCoordinate - num);
							}
							else
							{
								resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
							}
						}
						else
						{
							resSweepAngle = 0f - (360f - (num - preLineInfo.EndAngleOfCoordinate));
						}
					}
					else if (unLine)
					{
						if (preLineInfo.EndAngleOfCoordinate > num || num < preLineInfo.StartAngleOfCoordinate)
						{
							resSweepAngle = Math.Abs(num - resStartAngle);
							if (resSweepAngle < 180f)
							{
								resSweepAngle = 360f - resSweepAngle;
							}
							resSweepAngle = 0f - resSweepAngle;
						}
						else
						{
							resSweepAngle = num - resStartAngle;
						}
					}
					else
					{
						num %= 360f;
						if (num > preLineInfo.EndAngleOfCoordinate)
						{
							resSweepAngle = 0f - (360f - (num - preLineInfo.EndAngleOfCoordinate));
						}
						else
						{
							resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
						}
					}
				}
			}
			else
			{
				PointF pointF5 = pt1;
				float y2 = pointF5.Y;
				PointF pointF6 = pt2;
				if (y2 <= pointF6.Y)
				{
					// Edges going left and down: -45 is brought to 315 and reduced by 180, giving
					// 135.
					num = (startAngle + 360f) % 360f - 180f;
					if (flag)
					{
						if (!preLineInfo.UnLine)
						{
							if (unLine)
							{
								if (preLineInfo.EndAngleOfCoordinate < num || num > preLineInfo.StartAngle)
								{
									resSweepAngle = Math.Abs(num - preLineInfo.EndAngleOfCoordinate);
									if (resSweepAngle < 180f)
									{
										resSweepAngle = 360f - resSweepAngle;
									}
									resSweepAngle = 0f - resSweepAngle;
								}
								else
								{
									resSweepAngle = Math.Abs(num - preLineInfo.EndAngleOfCoordinate);
									if (resSweepAngle > 180f)
									{
										resSweepAngle = 360f - resSweepAngle;
									}
									resSweepAngle = 0f - resSweepAngle;
								}
							}
							else if (preLineInfo.EndAngleOfCoordinate > num)
							{
								resSweepAngle = 360f - preLineInfo.EndAngleOfCoordinate + num;
							}
							else
							{
								resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
							}
						}
						else if (unLine)
						{
							resSweepAngle = Math.Abs(num - preLineInfo.EndAngleOfCoordinate);
							if (resSweepAngle > 180f)
							{
								resSweepAngle = 360f - resSweepAngle;
							}
							resSweepAngle = 0f - resSweepAngle;
						}
						else
						{
							resSweepAngle = Math.Abs(num - preLineInfo.EndAngleOfCoordinate);
							if (resSweepAngle < 180f)
							{
								resSweepAngle = 360f - resSweepAngle;
							}
						}
					}
					else if (preLineInfo.UnLine)
					{
						if (unLine)
						{
							if (preLineInfo.EndAngleOfCoordinate > num)
							{
								resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
							}
							else
							{
								resSweepAngle = 0f - (360f - (num - preLineInfo.EndAngleOfCoordinate));
							}
						}
						else if (preLineInfo.EndAngleOfCoordinate > num || num < preLineInfo.StartAngle)
						{
							resSweepAngle = Math.Abs(num - preLineInfo.EndAngleOfCoordinate);
							if (resSweepAngle < 180f)
							{
								resSweepAngle = 360f - resSweepAngle;
							}
						}
						else
						{
							resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
						}
					}
					else if (unLine)
					{
						if (num > preLineInfo.EndAngleOfCoordinate)
						{
							resSweepAngle = 0f - (360f - (num - preLineInfo.EndAngleOfCoordinate));
						}
						else
						{
							resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
						}
					}
					else if (preLineInfo.EndAngleOfCoordinate > num || (num < preLineInfo.StartAngle && num > 180f) || (num < preLineInfo.StartAngle && preLineInfo.StartAngle < 180f))
					{
						resSweepAngle = Math.Abs(num - preLineInfo.EndAngleOfCoordinate);
						if (resSweepAngle < 180f)
						{
							resSweepAngle = 360f - resSweepAngle;
						}
					}
					else
					{
						resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
					}
				}
				else
				{
					num = startAngle + 180f;
					if (flag)
					{
						if (preLineInfo.UnLine)
						{
							if (unLine)
							{
								// This branch also normalises the shared preLineInfo.StartAngle
								// into [0,360) before comparing it.
								preLineInfo.StartAngle = (preLineInfo.StartAngle + 360f) % 360f;
								if (preLineInfo.EndAngleOfCoordinate < num || (num > preLineInfo.StartAngle && preLineInfo.StartAngle > 270f))
								{
									resSweepAngle = Math.Abs(num - preLineInfo.EndAngleOfCoordinate);
									if (resSweepAngle < 180f)
									{
										resSweepAngle = 360f - resSweepAngle;
									}
									resSweepAngle = 0f - resSweepAngle;
								}
								else
								{
									resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
								}
							}
							else
							{
								resSweepAngle = Math.Abs(num - preLineInfo.EndAngleOfCoordinate);
								if (resSweepAngle < 180f)
								{
									resSweepAngle = 360f - resSweepAngle;
								}
							}
						}
						else if (unLine)
						{
							if (preLineInfo.EndAngleOfCoordinate < num || num > preLineInfo.StartAngle)
							{
								resSweepAngle = Math.Abs(num - preLineInfo.EndAngleOfCoordinate);
								if (resSweepAngle < 180f)
								{
									resSweepAngle = 360f - resSweepAngle;
								}
								resSweepAngle = 0f - resSweepAngle;
							}
							else
							{
								resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
							}
						}
						else if (num > preLineInfo.EndAngleOfCoordinate)
						{
							resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
						}
						else
						{
							resSweepAngle = 360f - (preLineInfo.EndAngleOfCoordinate - num);
						}
					}
					else if (preLineInfo.UnLine)
					{
						if (unLine)
						{
							if (num > preLineInfo.EndAngleOfCoordinate)
							{
								resSweepAngle = 0f - (360f - (num - preLineInfo.EndAngleOfCoordinate));
							}
							else
							{
								resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
							}
						}
						else if (preLineInfo.EndAngleOfCoordinate > num || num < preLineInfo.StartAngle)
						{
							resSweepAngle = Math.Abs(num - preLineInfo.EndAngleOfCoordinate);
							if (resSweepAngle < 180f)
							{
								resSweepAngle = 360f - resSweepAngle;
							}
						}
						else
						{
							resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
						}
					}
					else if (unLine)
					{
						resSweepAngle = 360f - (num - preLineInfo.EndAngleOfCoordinate);
						resSweepAngle = 0f - resSweepAngle;
					}
					else
					{
						resSweepAngle = num - preLineInfo.EndAngleOfCoordinate;
					}
				}
			}
		}

		/// <summary>
		/// Returns the points of the loop with the largest GetPolygonArea2 value. A loop only wins
		/// with a strictly larger area, so ties keep the earlier loop. When no loop has positive
		/// area, the result is an empty list and srcIndex stays 0.
		/// </summary>
		private static List<PointF> GetMaxAreaPolygon(List<List<PointNode>> polygons, out int srcIndex)
		{
			List<PointF> list = new List<PointF>();
			srcIndex = 0;
			double num = 0.0;
			double num3 = 0.0;
			foreach (List<PointNode> polygon in polygons)
			{
				List<PointF> list2 = new List<PointF>();
				int index = 0;
				bool flag = false;
				bool flag2 = false;
				foreach (PointNode item in polygon)
				{
					// The start index comes from the first node that is not an intersection node.
					// If a crossing came before it, the index is moved back one, to the vertex
					// whose edge runs into that crossing; for the loop X,v1,v2,X this gives 0.
					if (!flag)
					{
						if (!item.IsIntersectPoint)
						{
							flag = true;
							if (flag2)
							{
								index = item.SrcIndex - 1;
							}
							else
							{
								index = item.SrcIndex;
							}
						}
						else
						{
							flag2 = true;
						}
					}
					list2.Add(item.Location);
				}
				num3 = PolygonAnnotationPath.GetPolygonArea2(list2);
				if (num3 > num)
				{
					num = num3;
					list.Clear();
					list.AddRange(list2.ToArray());
					srcIndex = index;
				}
			}
			return list;
		}

		/// <summary>
		/// Sums GraphUtil.Cross over consecutive point pairs, including the pair from the last
		/// point back to the first, and returns the absolute value. It is used only to compare
		/// loops.
		/// </summary>
		private static float GetPolygonArea2(List<PointF> polygon)
		{
			float num = 0f;
			int count = polygon.Count;
			if (count < 2)
			{
				return 0f;
			}
			for (int i = 0; i < count; i++)
			{
				num += GraphUtil.Cross(polygon[i], polygon[(i + 1) % count]);
			}
			return Math.Abs(num);
		}

		/// <summary>
		/// Compares each edge with the num-3 edges starting two positions later, so each pair is
		/// tested from both sides. Three or fewer points give false.
		/// </summary>
		private static bool IsIntersectSelfPolygon(PointF[] polygon)
		{
			int num = polygon.Length;
			for (int i = 0; i < num; i++)
			{
				// j wraps with % num, so the pairs also include the edges that cross the list's
				// end.
				for (int j = i + 2, num2 = num - 3; num2 > 0; num2--, j++)
				{
					if (GraphUtil.IsIntersect(polygon[i], polygon[(i + 1) % num], polygon[j % num], polygon[(j + 1) % num]))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Counts the edges crossed by a ray from pt toward larger X; an odd count means inside.
		/// Null input or fewer than three points give false.
		/// </summary>
		private static bool PointInPolygon(PointF pt, List<PointF> polygon)
		{
			if (polygon == null)
			{
				return false;
			}
			int num = 0;
			int count = polygon.Count;
			if (count < 3)
			{
				return false;
			}
			for (int i = 0; i < count; i++)
			{
				PointF pointF = polygon[i];
				PointF pointF2 = polygon[(i + 1) % count];
				// Horizontal edges are skipped, which also prevents dividing by zero below; the Y
				// range includes both end points.
				if (pointF.Y != pointF2.Y && pt.Y >= Math.Min(pointF.Y, pointF2.Y) && pt.Y <= Math.Max(pointF.Y, pointF2.Y))
				{
					double num2 = ((double)(pt.Y - pointF.Y) * (double)(pointF2.X - pointF.X) / (double)(pointF2.Y - pointF.Y) + (double)pointF.X);
					if (num2 > (double)pt.X)
					{
						num++;
					}
				}
			}
			return num % 2 == 1;
		}
	}
}
