/*
 * Checks whether the group's edge distances are large enough for anchor pairs that are placed at
 * or above the minimum spacing Av_smin, and reports the edge distance each checked edge would
 * need. Both methods read the anchor list and input settings through mvm, ivm and
 * sharedMainWindow.mainViewModel. They compare each pair against the group edge taken from the
 * outermost anchor. Findings go out through setMeldungen, StatusRandabstand = 2 and the per-pair
 * ReqAchsRand* arrays. checkRand_fuerAchs works from interpolated spacings, goalSeek and an area
 * comparison and reports per pair. checkRand_fuerAchs_BZ3 works from an elliptic spacing relation
 * and an area limit, and reports at most once per edge.
 */
using System;
using System.Linq;
using System.Windows;
using SharedLib.Models;
using SharedLib.ViewModels;
using Microsoft.Win32;
using MigraDocCore.DocumentObjectModel.Tables;
using Newtonsoft.Json;

namespace SharedLib.Calculation
{
	public abstract partial class Kontrolle
	{
		/// <summary>
		/// For every anchor pair whose spacing is at least Av_smin, finds the smallest edge
		/// distance that makes the spacing sufficient at each checked edge and reports the group
		/// edge distance this implies. Pairs closer than Av_smin are skipped here. Reports are
		/// issued per pair, so one edge can receive several reports. The result is always true;
		/// findings appear through setMeldungen, StatusRandabstand = 2 and, for the optimisation
		/// proposals, the reported edge value in ReqAchsRand*[j] of anchor i.
		/// </summary>
		private static bool checkRand_fuerAchs()
		{
			bool check = true;
			// Each group edge is read from the outermost anchor on that side: the smallest X for
			// left, the largest X for right, the smallest Z for top and the largest Z for bottom.
			// First/Last throw on an empty DuebelListe.
			double Rand_li = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.X).First().RandLinks;
			double Rand_re = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.X).Last().RandRechts;
			double Rand_ob = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.Z).First().RandOben;
			double Rand_un = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.Z).Last().RandUnten;
			// These extreme anchors only supply reference coordinates for the offsets xo, xu, xl
			// and xr below.
			Duebel dueLi = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.X).First();
			Duebel dueRe = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.X).Last();
			Duebel dueOb = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.Z).First();
			Duebel dueUn = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.Z).Last();
			// Per-edge report buffers: requirement text, spacing text and the pair label. They are
			// filled while one pair is checked, flushed after that pair and then cleared.
			string Meldung = "";
			string MeldungO = "";
			string Meldung_u = "";
			string Meldung_u2 = "";
			string Meldung_l = "";
			string Meldung_l2 = "";
			string Meldung_r = "";
			string Meldung_r2 = "";
			string Text_o1 = "";
			string Text_u2 = "";
			string Text_r2 = "";
			string Text_l2 = "";

			// Visits each unordered pair once (j > i). Achsabstaende[j] of anchor i holds the
			// pair's spacing.
			for (int i = 0; i < mvm.DuebelListe.Count(); i++)
			{

				for (int j = i + 1; j < mvm.DuebelListe.Count(); j++)
				{
					// Pairs closer than Av_smin are skipped. Only pairs at or above the minimum
					// spacing get an edge requirement here.
					if (!(mvm.DuebelListe[i].Achsabstaende[j] < sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin))
					{
						// Since j > i, k1 is always i and k2 is always j, so the label lists the
						// lower-index anchor first.
						int k1 = Math.Min(i, j);
						int k2 = Math.Max(i, j);
						string strKnote = mvm.DuebelListe[k1].DuebelNummer.ToString() + ", " + mvm.DuebelListe[k2].DuebelNummer.ToString();
						// flaeche_x is the vertical (Z) offset and flaeche_y is the horizontal (X)
						// offset of the pair. The messages print flaeche_y as sx and flaeche_x as
						// sy.
						double flaeche_x = Math.Abs(mvm.DuebelListe[i].MyPosition.Z - mvm.DuebelListe[j].MyPosition.Z);
						double flaeche_y = Math.Abs(mvm.DuebelListe[i].MyPosition.X - mvm.DuebelListe[j].MyPosition.X);
						// Both start at Av_cmin, but every branch reassigns them before reading.
						// my_ltemp serves top and bottom, and my_lb serves left and right.
						double my_lb = sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin;
						double my_ltemp = sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin;

						if (ivm.RandObenChecked)
						{
							// The pair is judged by the smaller of its two top edge distances. xo
							// is how far the pair's upper anchor lies below the topmost anchor of
							// the group.
							double my_Rand_ob = Math.Min(mvm.DuebelListe[i].RandOben, mvm.DuebelListe[j].RandOben);
							double xo = Math.Min(mvm.DuebelListe[i].MyPosition.Z, mvm.DuebelListe[j].MyPosition.Z) - dueOb.MyPosition.Z;
							// Three cases: a diagonal pair (both offsets nonzero), a pair in one
							// column (flaeche_y is 0), and otherwise a pair in one row (flaeche_x
							// is 0).
							if (!flaeche_x.Equals(0) && !flaeche_y.Equals(0))
							{
								// hilfgr is the spacing interpolated for the pair's edge distance,
								// clamped to at least Av_cmin. If the horizontal offset already
								// reaches it, this edge needs nothing more.
								double hilfgr = interpolierterAchsabstand(Math.Max(sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin, my_Rand_ob));
								if (flaeche_y < hilfgr)
								{
									// f_temp is the reference value: min(member thickness, hef +
									// 1.5·c) · (3·c + hilfgr) for the current edge distance c.
									// goalSeek then produces val_temp from this value and the
									// current edge.
									double f_temp = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * my_Rand_ob) * (3 * my_Rand_ob + hilfgr);
									double val_temp = flaeche_x;

									my_ltemp = my_Rand_ob;
									val_temp = goalSeek(val_temp, ivm.DickehText, mvm.SelectedAnchor.Av_hef, my_ltemp, f_temp);

									// z is the horizontal offset the ellipse with semi-axes
									// val_temp (vertical) and hilfgr (horizontal) allows at
									// vertical offset flaeche_x. If flaeche_x exceeds val_temp,
									// the root is NaN, flaeche_y < NaN is false, and the loop does
									// not run.
									double z = Math.Round(Math.Sqrt((1 - Math.Pow(flaeche_x, 2) / Math.Pow(val_temp, 2)) * Math.Pow(hilfgr, 2)), 4);
									// Raises the trial edge distance in steps of 1 and recomputes
									// hilfgr, f_temp, val_temp and z. It stops once the horizontal
									// offset reaches z.
									while (flaeche_y < z)
									{
										my_ltemp = my_ltemp + 1;
										val_temp = flaeche_x;
										hilfgr = interpolierterAchsabstand(my_ltemp);
										f_temp = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * my_ltemp) * (3 * my_ltemp + hilfgr);
										val_temp = goalSeek(val_temp, ivm.DickehText, mvm.SelectedAnchor.Av_hef, my_ltemp, f_temp);
										z = Math.Round(Math.Sqrt((1 - Math.Pow(flaeche_x, 2) / Math.Pow(val_temp, 2)) * Math.Pow(hilfgr, 2)), 4);
									}
									// A requirement only arises when the found edge distance
									// exceeds the pair's own top edge.
									if (my_Rand_ob < my_ltemp)
									{
										// Subtracting xo converts the pair's need into a group
										// edge. For example, if the pair sits 100 below the
										// topmost anchor and needs 180, the group needs
										// roundUp(80) at the top. A report is made only if Rand_ob
										// is smaller than that.
										if (Rand_ob < my_ltemp - xo)
										{
											Meldung = "cy+ ≥ " + roundUp(my_ltemp - xo).ToString();
											mvm.DuebelListe[i].ReqAchsRandoben[j] = roundUp(my_ltemp - xo);
											MeldungO = "sx = " + flaeche_y.ToString("0.#") + " / sy = " + flaeche_x.ToString("0.#");
											Text_o1 = strKnote;

										}
										// The status is set whenever the pair's own edge falls
										// short, even when the group edge already covers the need
										// and no message is written.
										mvm.StatusRandabstand = 2;
									}
								}
							}
							else if (flaeche_y.Equals(0))
							{
								// The pair is in one column. The loop raises the edge until the
								// value with the vertical offset added to the edge reaches the
								// reference f_temp computed at the pair's own edge.
								double hilfgr = interpolierterAchsabstand(Math.Max(sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin, my_Rand_ob));
								double f_temp = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * my_Rand_ob) * (3 * my_Rand_ob + hilfgr);

								my_ltemp = my_Rand_ob;
								double f_tempBed = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * (flaeche_x + my_ltemp)) * (3 * (my_ltemp + flaeche_x));
								while (f_tempBed < f_temp)
								{
									my_ltemp = my_ltemp + 1;
									f_tempBed = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * (flaeche_x + my_ltemp)) * (3 * (my_ltemp + flaeche_x));
								}
								if (my_Rand_ob < my_ltemp)
								{
									if (Rand_ob < my_ltemp - xo)
									{
										Meldung = "cy+ ≥ " + roundUp(my_ltemp - xo).ToString();
										mvm.DuebelListe[i].ReqAchsRandoben[j] = roundUp(my_ltemp - xo);
										MeldungO = "sy = " + flaeche_x.ToString("0.#");
										Text_o1 = strKnote;
									}
									mvm.StatusRandabstand = 2;
								}

							}
							else
							{
								// The pair is in one row, so the needed edge comes straight from
								// interpolierterRandabstand of the horizontal offset.
								my_ltemp = interpolierterRandabstand(flaeche_y);
								if (my_Rand_ob < my_ltemp)
								{
									if (Rand_ob < my_ltemp - xo)
									{
										Meldung = "cy+ ≥ " + roundUp(my_ltemp - xo).ToString();
										mvm.DuebelListe[i].ReqAchsRandoben[j] = roundUp(my_ltemp - xo);
										MeldungO = "sx = " + flaeche_y.ToString("0.#");
										Text_o1 = strKnote;
									}
									mvm.StatusRandabstand = 2;
								}
							}
						}
						if (ivm.RandUntenChecked)
						{
							// The bottom check mirrors the top one. xu is how far the pair's lower
							// anchor lies above the bottommost anchor, for example 300 − 250 = 50.
							double my_Rand_un = Math.Min(mvm.DuebelListe[i].RandUnten, mvm.DuebelListe[j].RandUnten);
							double xu = dueUn.MyPosition.Z - Math.Max(mvm.DuebelListe[i].MyPosition.Z, mvm.DuebelListe[j].MyPosition.Z);
							if (!flaeche_x.Equals(0) && !flaeche_y.Equals(0))
							{
								// Same steps as the top diagonal case, with the bottom edge
								// distances and xu in place of the top ones.
								double hilfkl = interpolierterAchsabstand(Math.Max(sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin, my_Rand_un));
								if (flaeche_y < hilfkl)
								{
									double f_temp = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * my_Rand_un) * (3 * my_Rand_un + hilfkl);
									double val_temp = flaeche_x;

									my_ltemp = my_Rand_un;
									val_temp = goalSeek(val_temp, ivm.DickehText, mvm.SelectedAnchor.Av_hef, my_ltemp, f_temp);

									double z = Math.Round(Math.Sqrt((1 - Math.Pow(flaeche_x, 2) / Math.Pow(val_temp, 2)) * Math.Pow(hilfkl, 2)), 4);
									while (flaeche_y < z)
									{
										my_ltemp = my_ltemp + 1;
										val_temp = flaeche_x;
										hilfkl = interpolierterAchsabstand(my_ltemp);
										f_temp = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * my_ltemp) * (3 * my_ltemp + hilfkl);
										val_temp = goalSeek(val_temp, ivm.DickehText, mvm.SelectedAnchor.Av_hef, my_ltemp, f_temp);
										z = Math.Round(Math.Sqrt((1 - Math.Pow(flaeche_x, 2) / Math.Pow(val_temp, 2)) * Math.Pow(hilfkl, 2)), 4);
									}
									if (my_Rand_un < my_ltemp)
									{
										if (Rand_un < my_ltemp - xu)
										{
											Meldung_u = "cy- ≥ " + roundUp(my_ltemp - xu).ToString();
											mvm.DuebelListe[i].ReqAchsRandunten[j] = roundUp(my_ltemp - xu);
											Meldung_u2 = "sx = " + flaeche_y.ToString("0.#") + " / sy = " + flaeche_x.ToString("0.#");
											Text_u2 = strKnote;

										}

										mvm.StatusRandabstand = 2;
									}
								}
							}
							else if (flaeche_y.Equals(0))
							{
								// Same column case as for the top, based on the pair's smaller
								// bottom edge.
								double hilfkl = interpolierterAchsabstand(Math.Max(sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin, my_Rand_un)); ;
								double f_temp = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * my_Rand_un) * (3 * my_Rand_un + hilfkl); ;
								
								my_ltemp = my_Rand_un;
								double f_tempBed = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * (flaeche_x + my_ltemp)) * (3 * (my_ltemp + flaeche_x));
								while (f_tempBed < f_temp)
								{
									my_ltemp = my_ltemp + 1;
									f_tempBed = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * (flaeche_x + my_ltemp)) * (3 * (my_ltemp + flaeche_x));

								}
								if (my_Rand_un < my_ltemp)
								{
									if (Rand_un < my_ltemp - xu)
									{
										Meldung_u = "cy- ≥ " + roundUp(my_ltemp - xu).ToString();
										mvm.DuebelListe[i].ReqAchsRandunten[j] = roundUp(my_ltemp - xu);
										Meldung_u2 = "sy = " + flaeche_x.ToString("0.#");
										Text_u2 = strKnote;
									}
									mvm.StatusRandabstand = 2;
								}

							}
							else
							{
								// Same row case as for the top: the interpolated edge distance for
								// the horizontal offset.
								my_ltemp = interpolierterRandabstand(flaeche_y);
								if (my_Rand_un < my_ltemp)
								{
									if (Rand_un < my_ltemp - xu)
									{
										Meldung_u = "cy- ≥ " + roundUp(my_ltemp - xu).ToString();
										mvm.DuebelListe[i].ReqAchsRandunten[j] = roundUp(my_ltemp - xu);
										Meldung_u2 = "sx = " + flaeche_y.ToString("0.#");
										Text_u2 = strKnote;
									}
									mvm.StatusRandabstand = 2;

								}
							}
						}
						if (ivm.RandLinksChecked)
						{
							// Left mirrors top with the axes swapped: flaeche_x is compared with
							// the interpolated spacing, goalSeek and z work on flaeche_y, and
							// my_lb carries the trial edge. xl is the pair's offset from the
							// leftmost anchor.
							double my_Rand_li = Math.Min(mvm.DuebelListe[i].RandLinks, mvm.DuebelListe[j].RandLinks);
							double xl = Math.Min(mvm.DuebelListe[i].MyPosition.X, mvm.DuebelListe[j].MyPosition.X) - dueLi.MyPosition.X;
							if (!flaeche_x.Equals(0) && !flaeche_y.Equals(0))
							{
								double hilflk = interpolierterAchsabstand(Math.Max(sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin, my_Rand_li));
								if (flaeche_x < hilflk)
								{
									double f_temp = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * my_Rand_li) * (3 * my_Rand_li + hilflk);
									double val_temp = flaeche_y;

									my_lb = my_Rand_li;
									val_temp = goalSeek(val_temp, ivm.DickehText, mvm.SelectedAnchor.Av_hef, my_lb, f_temp);

									double z = Math.Round(Math.Sqrt((1 - Math.Pow(flaeche_y, 2) / Math.Pow(val_temp, 2)) * Math.Pow(hilflk, 2)), 4);
									while (flaeche_x < z)
									{
										my_lb = my_lb + 1;
										val_temp = flaeche_y;
										hilflk = interpolierterAchsabstand(my_lb);
										f_temp = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * my_lb) * (3 * my_lb + hilflk);
										val_temp = goalSeek(val_temp, ivm.DickehText, mvm.SelectedAnchor.Av_hef, my_lb, f_temp);
										z = Math.Round(Math.Sqrt((1 - Math.Pow(flaeche_y, 2) / Math.Pow(val_temp, 2)) * Math.Pow(hilflk, 2)), 4);
									}
									if (my_Rand_li < my_lb)
									{
										if (Rand_li < my_lb - xl)
										{
											Meldung_l = "cx- ≥ " + roundUp(my_lb - xl).ToString();
											mvm.DuebelListe[i].ReqAchsRandlinks[j] = roundUp(my_lb - xl);
											Meldung_l2 = "sy = " + flaeche_x.ToString("0.#") + " / sx = " + flaeche_y.ToString("0.#");
											Text_l2 = strKnote;

										}
										mvm.StatusRandabstand = 2;
									}
								}
							}
							else if (flaeche_x.Equals(0))
							{
								double hilflk = interpolierterAchsabstand(Math.Max(sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin, my_Rand_li));
								double f_temp = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * my_Rand_li) * (3 * my_Rand_li + hilflk); ;
								
								my_lb = my_Rand_li;
								double f_tempBed = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * (flaeche_y + my_lb)) * (3 * (my_lb + flaeche_y));
								while (f_tempBed < f_temp)
								{
									my_lb = my_lb + 1;
									f_tempBed = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * (flaeche_y + my_lb)) * (3 * (my_lb + flaeche_y));

								}
								if (my_Rand_li < my_lb)
								{
									if (Rand_li < my_lb - xl)
									{
										Meldung_l = "cx- ≥ " + roundUp(my_lb - xl).ToString();
										mvm.DuebelListe[i].ReqAchsRandlinks[j] = roundUp(my_lb - xl);
										Meldung_l2 = "sx = " + flaeche_y.ToString("0.#");
										Text_l2 = strKnote;
									}
									mvm.StatusRandabstand = 2;
								}

							}
							else
							{
								// The pair is in one column, so the needed left edge is
								// interpolierterRandabstand of the vertical offset.
								my_lb = interpolierterRandabstand(flaeche_x);
								if (my_Rand_li < my_lb)
								{
									if (Rand_li < my_lb - xl)
									{
										Meldung_l = "cx- ≥ " + roundUp(my_lb - xl).ToString();
										mvm.DuebelListe[i].ReqAchsRandlinks[j] = roundUp(my_lb - xl);
										Meldung_l2 = "sy = " + flaeche_x.ToString("0.#");
										Text_l2 = strKnote;
									}
									mvm.StatusRandabstand = 2;
								}
							}
						}
						if (ivm.RandRechtsChecked)
						{
							// Right mirrors left. xr is the distance from the pair's right anchor
							// to the rightmost anchor.
							double my_Rand_re = Math.Min(mvm.DuebelListe[i].RandRechts, mvm.DuebelListe[j].RandRechts);
							double xr = dueRe.MyPosition.X - Math.Max(mvm.DuebelListe[i].MyPosition.X, mvm.DuebelListe[j].MyPosition.X);
							if (!flaeche_x.Equals(0) && !flaeche_y.Equals(0))
							{
								// Same diagonal search as for the left edge, checked against the
								// right edge distances and xr.
								double hilfkr = interpolierterAchsabstand(Math.Max(sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin, my_Rand_re));
								if (flaeche_x < hilfkr)
								{
									double f_temp = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * my_Rand_re) * (3 * my_Rand_re + hilfkr);
									double val_temp = flaeche_y;

									my_lb = my_Rand_re;
									val_temp = goalSeek(val_temp, ivm.DickehText, mvm.SelectedAnchor.Av_hef, my_lb, f_temp);

									double z = Math.Round(Math.Sqrt((1 - Math.Pow(flaeche_y, 2) / Math.Pow(val_temp, 2)) * Math.Pow(hilfkr, 2)), 4);
									while (flaeche_x < z)
									{
										my_lb = my_lb + 1;
										val_temp = flaeche_y;
										hilfkr = interpolierterAchsabstand(my_lb);
										f_temp = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * my_lb) * (3 * my_lb + hilfkr);
										val_temp = goalSeek(val_temp, ivm.DickehText, mvm.SelectedAnchor.Av_hef, my_lb, f_temp);
										z = Math.Round(Math.Sqrt((1 - Math.Pow(flaeche_y, 2) / Math.Pow(val_temp, 2)) * Math.Pow(hilfkr, 2)), 4);
									}
									if (my_Rand_re < my_lb)
									{
										if (Rand_re < my_lb - xr)
										{
											Meldung_r = "cx+ ≥ " + roundUp(my_lb - xr).ToString();
											mvm.DuebelListe[i].ReqAchsRandrechts[j] = roundUp(my_lb - xr);
											Meldung_r2 = "sy = " + flaeche_x.ToString("0.#") + " / sx = " + flaeche_y.ToString("0.#");
											Text_r2 = strKnote;
										}
										mvm.StatusRandabstand = 2;
									}
								}
							}
							else if (flaeche_x.Equals(0))
							{
								// Same row case as for the left edge, based on the pair's smaller
								// right edge.
								double hilfkr = interpolierterAchsabstand(Math.Max(sharedMainWindow.mainViewModel.SelectedAnchor.Av_cmin, my_Rand_re));
								double f_temp = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * my_Rand_re) * (3 * my_Rand_re + hilfkr); 
								
								my_lb = my_Rand_re;
								double f_tempBed = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * (flaeche_y + my_lb)) * (3 * (my_lb + flaeche_y));
								while (f_tempBed < f_temp)
								{
									my_lb = my_lb + 1;
									f_tempBed = Math.Min(ivm.DickehText, mvm.SelectedAnchor.Av_hef + 1.5 * (flaeche_y + my_lb)) * (3 * (my_lb + flaeche_y));

								}
								if (my_Rand_re < my_lb)
								{
									if (Rand_re < my_lb - xr)
									{
										Meldung_r = "cx+ ≥ " + roundUp(my_lb - xr).ToString();
										mvm.DuebelListe[i].ReqAchsRandrechts[j] = roundUp(my_lb - xr);
										Meldung_r2 = "sx = " + flaeche_y.ToString("0.#");
										Text_r2 = strKnote;
									}
									mvm.StatusRandabstand = 2;
								}

							}
							else
							{
								// Same column case as for the left edge.
								my_lb = interpolierterRandabstand(flaeche_x);
								if (my_Rand_re < my_lb)
								{
									if (Rand_re < my_lb - xr)
									{
										Meldung_r = "cx+ ≥ " + roundUp(my_lb - xr).ToString();
										mvm.DuebelListe[i].ReqAchsRandrechts[j] = roundUp(my_lb - xr);
										Meldung_r2 = "sy = " + flaeche_x.ToString("0.#");
										Text_r2 = strKnote;
									}
									mvm.StatusRandabstand = 2;
								}
							}
						}
						// Reports go out per pair in the order top, bottom, right, left. The group
						// edges are never raised here, so several pairs can each report the same
						// edge with different values.
						if (Meldung != "")
						{
							setMeldungen(Text_o1, "Achs_Rand", "oben", Meldung, MeldungO);
						}
						if (Meldung_u != "")
						{
							setMeldungen(Text_u2, "Achs_Rand", "unten", Meldung_u, Meldung_u2);
						}
						if (Meldung_r != "")
						{
							setMeldungen(Text_r2, "Achs_Rand", "rechts", Meldung_r, Meldung_r2);
						}
						if (Meldung_l != "")
						{
							setMeldungen(Text_l2, "Achs_Rand", "links", Meldung_l, Meldung_l2);
						}

						// Clearing after every pair keeps a report from one pair out of the next
						// pair's output.
						Meldung = "";
						MeldungO = "";
						Meldung_u = "";
						Meldung_u2 = "";
						Meldung_r = "";
						Meldung_r2 = "";
						Meldung_l = "";
						Meldung_l2 = "";
						Text_o1 = "";
						Text_u2 = "";
						Text_r2 = "";
						Text_l2 = "";
					}
				}
			}
			// Always true. Results are carried by the messages, the status and ReqAchsRand*.
			return check;
		}

		/// <summary>
		/// Variant for one concrete state (the BZ3 name), judged against an area limit instead of a
		/// search. Pairs come from Av_smin and, in a standard group, only from neighbouring grid
		/// positions. The group edges are raised as requirements are found, and at most one report
		/// per edge is issued after all pairs. The result is always true.
		/// </summary>
		private static bool checkRand_fuerAchs_BZ3()
		{
			bool enough = true;

			//zur Auswertung der Randwerte
			double Rand_li = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.X).First().RandLinks;
			double Rand_re = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.X).Last().RandRechts;
			double Rand_ob = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.Z).First().RandOben;
			double Rand_un = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.Z).Last().RandUnten;
			//zur Auswertung der Positionen

			Duebel dueLi = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.X).First();
			Duebel dueRe = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.X).Last();
			Duebel dueOb = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.Z).First();
			Duebel dueUn = sharedMainWindow.mainViewModel.DuebelListe.OrderBy(t => t.MyPosition.Z).Last();

			string Meldung = "";
			string MeldungO = "";
			string Meldung_u = "";
			string Meldung_u2 = "";
			string Meldung_l = "";
			string Meldung_l2 = "";
			string Meldung_r = "";
			string Meldung_r2 = "";
			string Text_o1 = "";
			string Text_u2 = "";
			string Text_r2 = "";
			string Text_l2 = "";

			// Area limit for getFlaeche_Aspef: Av_Apr_req_g, or Av_Apr_req_u when the selected
			// concrete state has Id 1.
			double Grenzvalue = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_g;
			if (ivm.SelectedBetonZustand.Id == 1)
			{
				Grenzvalue = sharedMainWindow.mainViewModel.SelectedAnchor.Av_Apr_req_u;
			}
			for (int i = 0; i < mvm.DuebelListe.Count(); i++)
			{
				for (int j = i + 1; j < mvm.DuebelListe.Count(); j++)
				{
					if (!(mvm.DuebelListe[i].Achsabstaende[j] < sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin))
					{
						// Grid column and row indices of the holes. Loecher is indexed in step
						// with DuebelListe.
						int achsI_x = ivm.SelectedAnkerGruppe.Loecher[i].AchsX;
						int achsI_y = ivm.SelectedAnkerGruppe.Loecher[i].AchsY;

						int achsJ_x = ivm.SelectedAnkerGruppe.Loecher[j].AchsX;
						int achsJ_y = ivm.SelectedAnkerGruppe.Loecher[j].AchsY;
						
						// In a standard group, a pair is checked only if it shares a row or column
						// index and differs by at most 1 in each, i.e. it is a direct horizontal
						// or vertical neighbour. In any other group every pair passes.
						if (((achsI_x - achsJ_x == 0) || (achsI_y - achsJ_y == 0) || !sharedMainWindow.mainViewModel.StdAnkergruppe) && ((Math.Abs(achsI_x - achsJ_x) <= 1 && Math.Abs(achsI_y - achsJ_y) <= 1) || !sharedMainWindow.mainViewModel.StdAnkergruppe))
						{
							int k1 = Math.Min(i, j);
							int k2 = Math.Max(i, j);
							string Knoten_Text = mvm.DuebelListe[k1].DuebelNummer.ToString() + ", " + mvm.DuebelListe[k2].DuebelNummer.ToString();

							// As above, flaeche_x is the Z offset and flaeche_y the X offset.
							double flaeche_x = Math.Abs(mvm.DuebelListe[i].MyPosition.Z - mvm.DuebelListe[j].MyPosition.Z);
							double flaeche_y = Math.Abs(mvm.DuebelListe[i].MyPosition.X - mvm.DuebelListe[j].MyPosition.X);
							// Both hold Av_smin and act as the axis of the spacing ellipse in the
							// two formulas that follow.
							double my_lb = sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin;
							double my_ltemp = sharedMainWindow.mainViewModel.SelectedAnchor.Av_smin;
							//my_ltemp in direction y (oben)
							double my_ltempBed_o = Math.Sqrt((Math.Pow(flaeche_y, 2) / (1 - Math.Pow(flaeche_x, 2) / Math.Pow(my_lb, 2))));
							//my_ltemp in direction x (links)
							double my_ltempBed_l = Math.Sqrt(Math.Pow(flaeche_x, 2) / (1 - Math.Pow(flaeche_y, 2) / Math.Pow(my_ltemp, 2)));

							// my_ltempBed_o solves (fx/smin)² + (fy/s)² = 1 for s. With smin 100,
							// fx 60 and fy 40 this gives 40 / 0.8 = 50. If the offset reaches
							// smin, the formula has no valid result, so the value is set to 0. The
							// same applies to my_ltempBed_l with the axes swapped.
							if (flaeche_x >= my_lb)
							{
								my_ltempBed_o = 0;
							}

							if (flaeche_y >= my_ltemp)
							{
								my_ltempBed_l = 0;
							}

							// getRandabstand turns each equivalent spacing into the edge distance
							// that corresponds to it.
							double entspRandabstand_o = getRandabstand(my_ltempBed_o);
							double entspRandabstand_l = getRandabstand(my_ltempBed_l);

							// Top is checked only if the area for the pair's smaller top edge
							// stays below the limit and the pair has a horizontal offset.
							if (ivm.RandObenChecked && getFlaeche_Aspef(my_ltempBed_o, Math.Min(mvm.DuebelListe[i].RandOben, mvm.DuebelListe[j].RandOben)) < Grenzvalue && !flaeche_y.Equals(0))
							{
								double xo = Math.Min(mvm.DuebelListe[i].MyPosition.Z, mvm.DuebelListe[j].MyPosition.Z) - dueOb.MyPosition.Z;
								// xo shifts the pair's need to the group edge, as in the first
								// method.
								if (Rand_ob < entspRandabstand_o - xo)
								{
									// Raising Rand_ob means a later pair reports only a stricter
									// need, so the final top message carries the largest
									// requirement found.
									Rand_ob = entspRandabstand_o - xo;
									Meldung = "cy+ ≥ " + roundUp(Rand_ob, 5).ToString();
									mvm.DuebelListe[i].ReqAchsRandoben[j] = roundUp(Rand_ob, 5);
									// The vertical offset is printed only if the pair has one.
									if (!flaeche_x.Equals(0))
									{
										MeldungO = "sx = " + flaeche_y.ToString("0.#") + " / sy = " + flaeche_x.ToString("0.#");
									}
									else
									{
										MeldungO = "sx = " + flaeche_y.ToString("0.#");
									}
									Text_o1 = Knoten_Text;
								}
								// The status is set whenever the area test fails, even if the
								// group edge is already large enough.
								mvm.StatusRandabstand = 2;
							}

							// Bottom uses the same my_ltempBed_o and entspRandabstand_o as top,
							// only with the bottom edges and xu.
							if (ivm.RandUntenChecked && getFlaeche_Aspef(my_ltempBed_o, Math.Min(mvm.DuebelListe[i].RandUnten, mvm.DuebelListe[j].RandUnten)) < Grenzvalue && !flaeche_y.Equals(0))
							{
								double xu = dueUn.MyPosition.Z - Math.Max(mvm.DuebelListe[i].MyPosition.Z, mvm.DuebelListe[j].MyPosition.Z);
								if (Rand_un < entspRandabstand_o - xu)
								{
									Rand_un = entspRandabstand_o - xu;
									Meldung_u = "cy- ≥ " + roundUp(Rand_un, 5).ToString();
									mvm.DuebelListe[i].ReqAchsRandunten[j] = roundUp(Rand_un, 5);
									if (!flaeche_x.Equals(0))
									{
										Meldung_u2 = "sx = " + flaeche_y.ToString("0.#") + " / sy = " + flaeche_x.ToString("0.#");
									}
									else
									{
										Meldung_u2 = "sx = " + flaeche_y.ToString("0.#");
									}
									Text_u2 = Knoten_Text;
								}

								mvm.StatusRandabstand = 2;
							}
							// Left and right use the _l values and skip pairs without a vertical
							// offset.
							if (ivm.RandLinksChecked && getFlaeche_Aspef(my_ltempBed_l, Math.Min(mvm.DuebelListe[i].RandLinks, mvm.DuebelListe[j].RandLinks)) < Grenzvalue && !flaeche_x.Equals(0))
							{
								double xl = Math.Min(mvm.DuebelListe[i].MyPosition.X, mvm.DuebelListe[j].MyPosition.X) - dueLi.MyPosition.X;

								// Rand_li is raised in the same way as Rand_ob, so only a stricter
								// need replaces the stored left requirement.
								if (Rand_li < entspRandabstand_l - xl)
								{
									Rand_li = entspRandabstand_l - xl;
									Meldung_l = "cx- ≥ " + roundUp(Rand_li, 5).ToString();
									mvm.DuebelListe[i].ReqAchsRandlinks[j] = roundUp(Rand_li, 5);
									if (!flaeche_y.Equals(0))
									{
										Meldung_l2 = "sy = " + flaeche_x.ToString("0.#") + " / sx = " + flaeche_y.ToString("0.#");
									}
									else
									{
										Meldung_l2 = "sy = " + flaeche_x.ToString("0.#");
									}
									Text_l2 = Knoten_Text;
								}

								mvm.StatusRandabstand = 2;
							}
							// Right mirrors left, with xr measured from the rightmost anchor.
							if (ivm.RandRechtsChecked && getFlaeche_Aspef(my_ltempBed_l, Math.Min(mvm.DuebelListe[i].RandRechts, mvm.DuebelListe[j].RandRechts)) < Grenzvalue && !flaeche_x.Equals(0))
							{
								double xr = dueRe.MyPosition.X - Math.Max(mvm.DuebelListe[i].MyPosition.X, mvm.DuebelListe[j].MyPosition.X);
								if (Rand_re < entspRandabstand_l - xr)
								{
									Rand_re = entspRandabstand_l - xr;
									Meldung_r = "cx+ ≥ " + roundUp(Rand_re, 5).ToString();
									mvm.DuebelListe[i].ReqAchsRandrechts[j] = roundUp(Rand_re, 5);
									if (!flaeche_y.Equals(0))
									{
										Meldung_r2 = "sy = " + flaeche_x.ToString("0.#") + " / sx = " + flaeche_y.ToString("0.#");
									}
									else
									{
										Meldung_r2 = "sy = " + flaeche_x.ToString("0.#");
									}
									Text_r2 = Knoten_Text;
								}
								mvm.StatusRandabstand = 2;
							}
						}
					}
				}
			}

			// Issued once after all pairs, so each edge gets at most one report, naming the pair
			// that set the largest need.
			if (Meldung != "")
			{
				setMeldungen(Text_o1, "Achs_Rand", "oben", Meldung, MeldungO);
			}
			if (Meldung_u != "")
			{
				setMeldungen(Text_u2, "Achs_Rand", "unten", Meldung_u, Meldung_u2);
			}
			if (Meldung_r != "")
			{
				setMeldungen(Text_r2, "Achs_Rand", "rechts", Meldung_r, Meldung_r2);
			}
			if (Meldung_l != "")
			{
				setMeldungen(Text_l2, "Achs_Rand", "links", Meldung_l, Meldung_l2);
			}

			// Always true. Findings reach the caller only through the messages, StatusRandabstand
			// and ReqAchsRand*.
			return enough;
		}
	}
}
