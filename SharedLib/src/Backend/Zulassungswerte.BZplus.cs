/*
 * Fills the approval values for one anchor product into the shared fields of the partial
 * Zulassungswerte class. The single method reads AppStatics.firma, ankerDimensionId and
 * ankerMaterialId, plus three inputs from the main window's InputViewModel: the gap-filling
 * option, the selected concrete state and the entered member thickness DickehText. From these it
 * writes the approval references, thread and nut geometry, installation torques, embedment depths,
 * edge and spacing limits, steel resistances with their partial factors, and the pull-out,
 * splitting, seismic and fire values. Block order matters: later blocks copy or overwrite fields
 * written earlier, and a switch with no matching case leaves its fields at whatever they held
 * before the call.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using SharedLib.Statics;
using SharedLib.ViewModels;

namespace SharedLib.Backend
{
	/// <summary>
	/// Diese Klasse wird von der Klasse AnkerViewModel für das InputView verwendet.
	/// Die Paramter in eigentlich im AnkerViewModel implementiert, wurden aber für eine bessere Übersichtlichkeit an diese Stelle verlagert.
	/// </summary>
	public partial class Zulassungswerte
	{
		/// <summary>
		/// Returns nothing; its whole result is the set of class fields it assigns in one pass.
		/// Several blocks read fields written higher up (av_hef, av_MGewinde, av_hmin_std, av_NRks,
		/// av_gammaMsN), so moving a block above the one that feeds it would make it read stale
		/// values from an earlier call.
		/// </summary>
		private void setBZplus()
		{
		  // AppStatics.firma values 1 to 4 each select their own approval number, assessment
		  // document string and German and English document links. Any other value, including 0 or
		  // a negative number, falls to the default branch, which is the only one with a different
		  // EAD string.
		  switch (AppStatics.firma)
          {
               // Each branch assigns all four reference fields, so a firma switch never leaves a
               // mix of old and new references.
               case 1:
                    av_Nummer = "ETA-10/0259";
					av_EAD = "EAD 330232-01-0601 (05/2021)";
					av_NummerUriMKTde = "https://www.supplier-a.example/fast/600/ZUL_DIBt_ETA_DE_BZ_PLUS_10042_10_0259_230110.pdf";
					av_NummerUriMKTen = "https://www.supplier-a.example/fast/600/ZUL_DIBt_ETA_EN_BZ_PLUS_10042_10_0259_230110.pdf";
					break;
               case 2:
                    av_Nummer = "ETA-15/0394";
					av_EAD = "EAD 330232-01-0601 (05/2021)";
					av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2023/ETA-15!0394(8.06.01-282!22).pdf";
					av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2023/ETA-15!0394(8.06.01-282!22)e.pdf";
					break;
               case 3:
                    av_Nummer = "ETA-05/0158";
					av_EAD = "EAD 330232-01-0601 (05/2021)";
					av_NummerUriMKTde = "https://www.dibt.de/pdf_storage/2021/ETA-05!0158(8.06.01-357!21).pdf";
					av_NummerUriMKTen = "https://www.dibt.de/pdf_storage/2021/ETA-05!0158(8.06.01-357!21)e.pdf";
					break;
               case 4:
                    av_Nummer = "ETA-07/0249";
					av_EAD = "EAD 330232-01-0601 (05/2021)";
					av_NummerUriMKTde = "https://www.supplier-b.example/PDF-Dateien/Druckschriften/Zulassung/ETA_HB-BZ_12-21-DE.pdf";
					av_NummerUriMKTen = "https://www.supplier-b.example/PDF-Dateien/Druckschriften/Zulassung/ETA_HB-BZ_12-21-EN.pdf";
					break;
               default:
                    av_Nummer = "ETA-99/0010";
					av_EAD = "EAD 330232-00-0601";
					av_NummerUriMKTde = "https://www.supplier-c.example/wp-content/uploads/2024/01/zul_eta_bzplus_deu.pdf";
					av_NummerUriMKTen = "https://www.supplier-c.example/wp-content/uploads/2024/01/zul_eta_bzplus_eng.pdf";
					break;
          }

          // These four capability flags are set to true for every firma, dimension and material;
          // nothing further down in this method clears them.
          property_crackedConcrete = true;
          property_gapFilling = true;
          property_fire = true;
          property_seismic = true;

		  // Both flags are fixed to false here, independent of any input.
		  property_AMohneKonterungMoeglich = false;
          property_ohneSpaltbewehrung = false;

          // Thread and nut data come in pairs of dimension ids sharing one thread size (1/2, 3/4,
          // 5/6, 7/8). The embedment switch further down gives the odd id of each pair the
          // shallower depth. Ids 10 and 11 get identical values here. An id outside 1 to 12
          // matches no case and leaves these fields unchanged.
          switch (ankerDimensionId)
          {
               case 1: case 2:
		               // av_df_vm runs 1 to 2 above av_d0 in every case, e.g. id 1 gives 8 and 9,
		               // id 7 gives 16 and 18.
		               av_MGewinde = 8;
                    av_SW = 13;
                    av_Mutterhoehe = 6.5;
                    av_Mutterdurchmesser = 14.38;
                    av_d0 = 8;
		    av_df_vm = 9;
                    break;
               case 3: case 4:
                    av_MGewinde = 10;
                    av_SW = 17;
                    av_Mutterhoehe = 8;
                    av_Mutterdurchmesser = 18.9;
                    av_d0 = 10;
		    av_df_vm = 12;
                    break;
               case 5: case 6:
                    av_MGewinde = 12;
                    av_SW = 19;
                    av_Mutterhoehe = 10;
                    av_Mutterdurchmesser = 21.1;
                    av_d0 = 12;
		    av_df_vm = 14;
                    break;
               case 7: case 8:
                    av_MGewinde = 16;
                    av_SW = 24;
                    av_Mutterhoehe = 13;
                    av_Mutterdurchmesser = 26.75;
                    av_d0 = 16;
		    av_df_vm = 18;
                    break;
               case 9:
                    av_MGewinde = 20;
                    av_SW = 30;
                    av_Mutterhoehe = 16;
                    av_Mutterdurchmesser = 32.95;
                    av_d0 = 20;
		    av_df_vm = 22;
                    break;
               case 10:
                    av_MGewinde = 24;
                    av_SW = 36;
                    av_Mutterhoehe = 19;
                    av_Mutterdurchmesser = 39.55;
                    av_d0 = 24;
			    av_df_vm = 26;
                    break;
               case 11:
                    av_MGewinde = 24;
                    av_SW = 36;
                    av_Mutterhoehe = 19;
                    av_Mutterdurchmesser = 39.55;
                    av_d0 = 24;
			    av_df_vm = 26;
                    break;
               case 12:
                    av_MGewinde = 27;
                    av_SW = 41;
                    av_Mutterhoehe = 22;
                    av_Mutterdurchmesser = 45.20;
                    // This is the only case where av_d0 (28) differs from av_MGewinde (27); every
                    // other case uses the same number for both.
                    av_d0 = 28;
			    av_df_vm = 30;
                    break;
          }

	     // The key handed to getUScheibe depends only on the GapFilled input. The call comes after
	     // the thread switch, so av_MGewinde and the nut fields are already current for this id
	     // when it runs.
	     if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
          {
               getUScheibe("VS");
          }
          else
          {
               getUScheibe("DIN_125");
          }
          // Called after the thread switch has set av_MGewinde for the current id.
          get_As_Gewinde(); //<- Queschnitt des Gewindes wird bestimmt
          av_Fi = 1.0; //<- Durchbiegung, wird in der Funktion "update_Tinstreduced" verwendet
          // av_df and av_df_dm are plain copies of av_df_vm, so all three end equal, e.g. 14 for
          // id 5. A clearance change therefore has to be made in the av_df_vm switch above.
          av_df = av_df_vm;
		    av_df_dm = av_df_vm;

          // Ids 10, 11 and 12 get 6.0. Ids 1 to 9, and any other id not above 9, get 5.0.
          if (ankerDimensionId > 9)
          {
               av_tvs = 6.0;
          }
          else
          {
               av_tvs = 5.0;
          }

          // Torque tables are split at material id 500. Below 500, material 200 gets its own value
          // for ids 1 to 6 and for id 10. It is lower for the small sizes (16 against 20 for ids 1
          // and 2) but higher for id 10 (260 against 200). Ids 7, 8, 9 and 12 use one value for
          // every material below 500.
          if(ankerMaterialId < 500)
          {
               switch (ankerDimensionId)
               {
                    case 1: case 2:
                         if (ankerMaterialId == 200)
                         {
                              av_Tinst = 16.0;
                         }
                         else
                         {
                         av_Tinst = 20.0;
                         }
                         break;
                    case 3: case 4:
                         if (ankerMaterialId == 200)
                         {
                              av_Tinst = 22.0;
                         }
                         else
                         {
                         av_Tinst = 25.0;
                         }
                         break;
                    case 5: case 6:
                         if (ankerMaterialId == 200)
                         {
                              av_Tinst = 40.0;
                         }
                         else
                         {
                         av_Tinst = 45.0;
                         }
                         break;
                    case 7: case 8:
                         av_Tinst = 90.0;
                         break;
                    case 9:
                         av_Tinst = 160.0;
                         break;
                    case 10:
                         if (ankerMaterialId == 200)
                         {
                              av_Tinst = 260.0;
                         }
                         else
                         {
                         av_Tinst = 200.0;
                         }
                         break;
                    case 12:
                         av_Tinst = 300.0;
                         break;
               }
          }
          else
          {
               // Material ids of 500 and above use one torque per dimension. For example, id 5
               // gives 50.0 here against 45.0, or 40.0 for material 200, in the branch above.
               switch (ankerDimensionId)
               {
                    case 1: case 2:
                         av_Tinst = 20.0;
                         break;
                    case 3: case 4:
                         av_Tinst = 35.0;
                         break;
                    case 5: case 6:
                         av_Tinst = 50.0;
                         break;
                    case 7: case 8:
                         av_Tinst = 110.0;
                         break;
                    case 9:
                         av_Tinst = 200.0;
                         break;
                    case 11:
                         av_Tinst = 290.0;
                         break;
               }
          }

          // Both diameters follow av_MGewinde, so they are only correct after the thread switch;
          // e.g. id 7 sets both to 16.
          av_dA_Anbauteil = av_MGewinde; //<- Anschlussstück Außendurchmesser
          av_dA_Bohrloch = av_MGewinde; //<- Einzubohrendes Loch im Beton

          // Cases are listed odd ids first, then even ids. Within each thread pair the even id has
          // the deeper anchorage, e.g. id 1 gives hef 35 and id 2 gives hef 46. In every case hef
          // < hnom < h1, e.g. id 9: 100 < 114 < 125.
          switch (ankerDimensionId)
          {
               case 1:
                    av_hef = 35;
                    av_h1 = 49;
                    av_hnom = 41;
                    break;
               case 3:
                    av_hef = 40;
                    av_h1 = 55;
                    av_hnom = 48;
                    break;
               case 5:
                    av_hef = 50;
                    av_h1 = 70;
                    av_hnom = 60;
                    break;
               case 7:
                    av_hef = 65;
                    av_h1 = 90;
                    av_hnom = 77;
                    break;
               case 2:
                    av_hef = 46;
                    av_h1 = 60;
                    av_hnom = 52;
                    break;
               case 4:
                    av_hef = 60;
                    av_h1 = 75;
                    av_hnom = 68;
                    break;
               case 6:
                    av_hef = 70;
                    av_h1 = 90;
                    av_hnom = 80;
                    break;
               case 8:
                    av_hef = 85;
                    av_h1 = 110;
                    av_hnom = 97;
                    break;
               case 9:
                    av_hef = 100;
                    av_h1 = 125;
                    av_hnom = 114;
                    break;
               case 10:
                    av_hef = 115;
                    av_h1 = 145;
                    av_hnom = 133;
                    break;
               case 11:
                    av_hef = 125;
                    av_h1 = 155;
                    av_hnom = 140;
                    break;
               case 12:
                    av_hef = 125;
                    av_h1 = 160;
                    av_hnom = 146;
                    break;
          }
          // No reduced embedment is offered, so the minimum equals the chosen depth. The splitting
          // distances and av_lf below are also derived from av_hef.
          av_hefMin = av_hef;

		  // This default holds for every id except 11, which sets the value to 0 in both concrete
		  // branches below.
		  typeCalc_RandAchs = 1; //<- 1 für konische Schraube; 0 für zylindrischen Anker;

          // Geometry limits depend on the concrete state. Ids 1, 3, 5, 7, 9, 10, 11 and 12 have
          // one fixed av_hmin. Ids 2, 4, 6 and 8 compare DickehText with av_hmin_std and switch to
          // av_hmin_red when the member is thinner. av_hmin_red is only written for those four
          // ids.
          if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0) //<- gerissen
          {
               switch (ankerDimensionId)
               {
                    case 1:
                         av_hmin_std = 80.0;
                         av_hmin = av_hmin_std;
                         av_smin = 50.0;
                         av_c = 60.0;
                         av_cmin = 40.0;
                         av_s = 185.0;
                         break;
                    case 3:
                         av_hmin_std = 80.0;
                         av_hmin = av_hmin_std;
                         av_smin = 50.0;
                         av_c = 100.0;
                         av_cmin = 65.0;
                         av_s = 180.0;
                         break;
                    case 5:
                         av_hmin_std = 100.0;
                         av_hmin = av_hmin_std;
                         av_smin = 50.0;
                         av_c = 160.0;
                         av_cmin = 65.0;
                         av_s = 250.0;
                         break;
                    case 7:
                         av_hmin_std = 140.0;
                         av_hmin = av_hmin_std;
                         av_smin = 65.0;
                         av_c = 170.0;
                         av_cmin = 100.0;
                         av_s = 250.0;
                         break;
                    // Example: with id 2 and a thickness of 90, the value is below 100, so av_hmin
                    // becomes 80. A thickness of 100 or more keeps 100. In cracked concrete both
                    // branches set the same edge and spacing values for id 2, so only av_hmin
                    // depends on the thickness.
                    case 2:
                         av_hmin_std = 100.0;
                         av_hmin_red = 80.0;
                              if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                              {
                                   av_hmin = av_hmin_red;
                                   av_smin = 40.0;
                                   av_c = 70.0;
                                   av_cmin = 40.0;
                                   av_s = 80.0;
                              }
                              else
                              {
                                   av_hmin = av_hmin_std;
                                   av_smin = 40.0;
                                   av_c = 70.0;
                                   av_cmin = 40.0;
                                   av_s = 80.0;
                              }
                         break;
                    // For id 4 the thin-member branch uses one set for all materials, while the
                    // standard-thickness branch splits again by material at 500. For example,
                    // thickness 130 with material 600 gives smin 50, c 75, cmin 55 and s 90.
                    case 4:
                         av_hmin_std = 120.0;
                         av_hmin_red = 100.0;
                              if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                              {
                                   av_hmin = av_hmin_red;
                                   av_smin = 45.0;
                                   av_c = 90.0;
                                   av_cmin = 50.0;
                                   av_s = 115.0;
                              }
                              else
                              {
                                   av_hmin = av_hmin_std;
                                   if (ankerMaterialId < 500)
                                   {
                                        av_smin = 45.0;
                                        av_c = 70.0;
                                        av_cmin = 45.0;
                                        av_s = 90.0;
                                   }
                                   else
                                   {
                                        av_smin = 50.0;
                                        av_c = 75.0;
                                        av_cmin = 55.0;
                                        av_s = 90.0;
                                   }
                              }
                         break;
                    // As with id 2, both thickness branches for id 6 carry identical edge and
                    // spacing values; only av_hmin switches between 120 and 140.
                    case 6:
                         av_hmin_std = 140.0;
                         av_hmin_red = 120.0;
                              if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                              {
                                   av_hmin = av_hmin_red;
                                   av_smin = 60.0;
                                   av_c = 100.0;
                                   av_cmin = 60.0;
                                   av_s = 140.0;
                              }
                              else
                              {
                                   av_hmin = av_hmin_std;
                                   av_smin = 60.0;
                                   av_c = 100.0;
                                   av_cmin = 60.0;
                                   av_s = 140.0;
                              }
                         break;
                    // av_hmin_std is chosen by material before the thickness test, so the
                    // threshold itself moves. With material 600 and thickness 165, the test 165 <
                    // 160 fails and av_hmin is 160. With material 100 the same thickness is below
                    // 170, so it takes av_hmin_red 140 together with the larger edge and spacing
                    // set (c 160, s 180).
                    case 8:
                         if (ankerMaterialId < 500)
                         {
                              av_hmin_std = 170.0;
                         }
                         else
                         {
                              av_hmin_std = 160.0;
                         }
                         av_hmin_red = 140.0;
                              if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                              {
                                   av_hmin = av_hmin_red;
                                   av_smin = 70.0;
                                   av_c = 160.0;
                                   av_cmin = 80.0;
                                   av_s = 180.0;
                              }
                              else
                              {
                                   av_hmin = av_hmin_std;
                                   av_smin = 60.0;
                                   av_c = 100.0;
                                   av_cmin = 60.0;
                                   av_s = 180.0;
                              }
                         break;
                    case 9:
                         av_hmin_std = 200.0;
                         av_hmin = av_hmin_std;
                         av_smin = 95.0;
                         av_c = 150.0;
                         av_cmin = 95.0;
                         av_s = 200.0;
                         break;
                    case 10:
                         av_hmin_std = 230.0;
                         av_hmin = av_hmin_std;
                         av_smin = 100.0;
                         av_c = 180.0;
                         av_cmin = 100.0;
                         av_s = 220.0;
                         break;
                    case 11:
                         // Besides switching the edge-distance calculation type, id 11 uses 125
                         // for smin, c, cmin and s alike.
                         typeCalc_RandAchs = 0; //<- zylindrischer Anker
                         av_hmin_std = 250.0; //<- DIBt hat eine mindest-Bauteildicke von 300mm (Anlage13,Tabelle5); Ursache des Bruchs ist aber die Randbedingung, deswegen hmin = 250mm
                         av_hmin = av_hmin_std;
                         av_smin = 125.0;
                         av_c = 125.0;
                         av_cmin = 125.0;
                         av_s = 125.0;
                         break;
                    // Id 12 has one fixed set of values; it is the same in both concrete branches.
                    case 12:
                         av_hmin_std = 250.0;
                         av_hmin = av_hmin_std;
                         av_smin = 125.0;
                         av_c = 300.0;
                         av_cmin = 180.0;
                         av_s = 540.0;
                         break;
               }
          }
          else                   //<- ungerissen
          {
              // This branch mirrors the cracked one. Ids 1, 3, 10, 11 and 12 carry the same values
              // in both branches. The others differ, e.g. id 9 has av_cmin 95 when cracked and 130
              // here, and av_s 200 against 240.
              switch (ankerDimensionId)
               {
                    case 1:
                         av_hmin_std = 80.0;
                         av_hmin = av_hmin_std;
                         av_smin = 50.0;
                         av_c = 60.0;
                         av_cmin = 40.0;
                         av_s = 185.0;
                         break;
                    case 3:
                         av_hmin_std = 80.0;
                         av_hmin = av_hmin_std;
                         av_smin = 50.0;
                         av_c = 100.0;
                         av_cmin = 65.0;
                         av_s = 180.0;
                         break;
                    case 5:
                         av_hmin_std = 100.0;
                         av_hmin = av_hmin_std;
                         av_smin = 50.0;
                         av_c = 160.0;
                         av_cmin = 100.0;
                         av_s = 185.0;
                         break;
                    case 7:
                         av_hmin_std = 140.0;
                         av_hmin = av_hmin_std;
                         av_smin = 65.0;
                         av_c = 170.0;
                         av_cmin = 170.0;
                         av_s = 65.0;
                         break;
                    case 2:
                         av_hmin_std = 100.0;
                         av_hmin_red = 80.0;
                              if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                              {
                                   av_hmin = av_hmin_red;
                                   av_smin = 40.0;
                                   av_c = 80.0;
                                   av_cmin = 50.0;
                                   av_s = 100.0;
                              }
                              else
                              {
                                   av_hmin = av_hmin_std;
                                   av_smin = 40.0;
                         av_c = 80.0;
                         av_cmin = 50.0;
                         av_s = 100.0;
                              }
                         break;
                    case 4:
                         av_hmin_std = 120.0;
                         av_hmin_red = 100.0;
                              // For id 4 in uncracked concrete, the thin-member set is larger than
                              // the standard one. A thickness of 110 gives av_hmin 100 with c 140,
                              // while a thickness of 120 with material 100 gives av_hmin 120 with
                              // c 70.
                              if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                              {
                                   av_hmin = av_hmin_red;
                                   av_smin = 60.0;
                                   av_c = 140.0;
                                   av_cmin = 90.0;
                                   av_s = 140.0;
                              }
                              else
                              {
                                   av_hmin = av_hmin_std;
                                   if (ankerMaterialId < 500)
                                   {
                                        av_smin = 45.0;
                                        av_c = 70.0;
                                        av_cmin = 50.0;
                                        av_s = 100.0;
                                   }
                                   else
                                   {
                                        av_smin = 50.0;
                                        av_c = 75.0;
                                        av_cmin = 60.0;
                                        av_s = 120.0;
                                   }
                              }
                         break;
                    case 6:
                         av_hmin_std = 140.0;
                         av_hmin_red = 120.0;
                              if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                              {
                                   av_hmin = av_hmin_red;
                                   av_smin = 60.0;
                                   av_c = 120.0;
                                   av_cmin = 75.0;
                                   av_s = 150.0;
                              }
                              else
                              {
                                   av_hmin = av_hmin_std;
                                   av_smin = 60.0;
                                   av_c = 120.0;
                                   av_cmin = 75.0;
                                   av_s = 150.0;
                              }
                         break;
                    case 8:
                         if (ankerMaterialId < 500)
                         {
                              av_hmin_std = 170.0;
                         }
                         else
                         {
                              av_hmin_std = 160.0;
                         }
                         av_hmin_red = 140.0;
                              // Unlike the cracked branch, the two thickness branches for id 8
                              // differ here in every spacing and edge value. The thin member takes
                              // the larger set, e.g. s 200 against 150.
                              if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
                              {
                                   av_hmin = av_hmin_red;
                                   av_smin = 80.0;
                                   av_c = 180.0;
                                   av_cmin = 90.0;
                                   av_s = 200.0;
                              }
                              else
                              {
                                   av_hmin = av_hmin_std;
                                   av_smin = 65.0;
                                   av_c = 120.0;
                                   av_cmin = 80.0;
                                   av_s = 150.0;
                              }
                         break;
                    case 9:
                         av_hmin_std = 200.0;
                         av_hmin = av_hmin_std;
                         av_smin = 90.0;
                         av_c = 180.0;
                         av_cmin = 130.0;
                         av_s = 240.0;
                         break;
                    case 10:
                         av_hmin_std = 230.0;
                         av_hmin = av_hmin_std;
                         av_smin = 100.0;
                         av_c = 180.0;
                         av_cmin = 100.0;
                         av_s = 220.0;
                         break;
                    case 11:
                         typeCalc_RandAchs = 0; //<- zylindrischer Anker
                         av_hmin_std = 250.0; //<- DIBt hat eine mindest-Bauteildicke von 300mm (Anlage13,Tabelle5); Ursache des Bruchs ist aber die Randbedingung, deswegen hmin = 250mm
                         av_hmin = av_hmin_std;
                         av_smin = 125.0;
                         av_c = 125.0;
                         av_cmin = 125.0;
                         av_s = 125.0;
                         break;
                    case 12:
                         av_hmin_std = 250.0;
                         av_hmin = av_hmin_std;
                         av_smin = 125.0;
                         av_c = 300.0;
                         av_cmin = 180.0;
                         av_s = 540.0;
                         break;
               }
          }

          // All three partial factors start at 1.5, 1.25 and 1.25 and are only raised where a case
          // overrides them. Ids 1 to 4 below material 500 use gammaMsN 1.53. Id 9 uses 1.6, 1.33
          // and 1.33 below 500. The defaults must come before the switch so that these overrides
          // win.
          if(ankerMaterialId < 500)
          {
               av_gammaMsN = 1.5;
               av_gammaMsV = 1.25;
               av_gammaMsM = 1.25;
               switch (ankerDimensionId)
               {
                    case 1: case 2:
                         av_NRks = 16.0;
                         av_V0Rks = 12.2;
                         av_M0Rks = 23.0;
                         av_gammaMsN = 1.53;
                         break;
                    case 3: case 4:
                         av_NRks = 27.0;
                         av_V0Rks = 20.1;
                         av_M0Rks = 47.0;
                         av_gammaMsN = 1.53;
                         break;
                    case 5: case 6:
                         av_NRks = 40.0;
                         av_V0Rks = 30.0;
                         av_M0Rks = 82.0;
                         break;
                    case 7: case 8:
                         av_NRks = 60.0;
                         av_V0Rks = 55.0;
                         av_M0Rks = 216.0;
                         break;
                    case 9:
                         av_NRks = 86.0;
                         av_V0Rks = 69.0;
                         av_M0Rks = 363.0;
                         av_gammaMsN = 1.6;
                         av_gammaMsV = 1.33;
                         av_gammaMsM = 1.33;
                         break;
                    case 10:
                         av_NRks = 126.0;
                         av_V0Rks = 114.0;
                         av_M0Rks = 898.0;
                         break;
                    case 12:
                         av_NRks = 196.0;
                         av_V0Rks = 169.4;
                         av_M0Rks = 1331.5;
                         break;
               }
          }
          else
          {
               // The same defaults are set again for materials from 500, so neither branch depends
               // on values left by the other.
               av_gammaMsN = 1.5;
               av_gammaMsV = 1.25;
               av_gammaMsM = 1.25;
               switch (ankerDimensionId)
               {
                    case 1: case 2:
                         av_NRks = 16.0;
                         av_V0Rks = 13.0;
                         av_M0Rks = 26.0;
                         break;
                    case 3: case 4:
                         av_NRks = 27.0;
                         av_V0Rks = 20.0;
                         av_M0Rks = 52.0;
                         break;
                    case 5: case 6:
                         av_NRks = 40.0;
                         av_V0Rks = 30.0;
                         av_M0Rks = 92.0;
                         break;
                    case 7: case 8:
                         av_NRks = 64.0;
                         av_V0Rks = 55.0;
                         av_M0Rks = 200.0;
                         break;
                    case 9:
                         av_NRks = 108.0;
                         av_V0Rks = 86.0;
                         av_M0Rks = 454.0;
                         // Id 9 is the only dimension with raised factors in this branch. These
                         // factors also feed the seismic steel block further down.
                         av_gammaMsN = 1.68;
                         av_gammaMsV = 1.4;
                         av_gammaMsM = 1.4;
                         break;
                    case 11:
                         av_NRks = 110.0;
                         av_V0Rks = 123.60;
                         av_M0Rks = 785.40;
                         break;
               }
          }
          // Fixed at 1.0 for every dimension and material.
          av_gammaInstN = 1.0;

          // Set once here for every selection; no later step in this method changes it.
          av_powPsiC_cr = 0.5;
          // Both lists are reset to a single 0 before the switch. An id with no case therefore
          // ends with {0} rather than a list left from an earlier selection. For every listed id
          // the cracked value is below the uncracked one, e.g. id 2 gives 5.0 and 12.0.
          av_NRkp_cr = new List<double> { 0 };
          av_NRkp_ucr = new List<double> { 0 };
          switch (ankerDimensionId)
          {
               case 1:
                    av_NRkp_cr = new List<double> { 5.0 };
                    av_NRkp_ucr = new List<double> { 7.5 };
                    break;
               case 3:
                    av_NRkp_cr = new List<double> { 7.5 };
                    av_NRkp_ucr = new List<double> { 9.0 };
                    break;
               case 5:
                    av_NRkp_cr = new List<double> { 12.7 };
                    av_NRkp_ucr = new List<double> { 18.0 };
                    break;
               case 7:
                    av_NRkp_cr = new List<double> { 18.9 };
                    av_NRkp_ucr = new List<double> { 26.7 };
                    break;
               case 2:
                    av_NRkp_cr = new List<double> { 5.0 };
                    av_NRkp_ucr = new List<double> { 12.0 };
                    break;
               case 4:
                    av_NRkp_cr = new List<double> { 9.0 };
                    av_NRkp_ucr = new List<double> { 16.0 };
                    break;
               case 6:
                    av_NRkp_cr = new List<double> { 16.0 };
                    av_NRkp_ucr = new List<double> { 25.0 };
                    break;
               case 8:
                    av_NRkp_cr = new List<double> { 25.0 };
                    av_NRkp_ucr = new List<double> { 35.0 };
                    break;
               case 9:
                    av_NRkp_cr = new List<double> { 36.0 };
                    av_NRkp_ucr = new List<double> { 51.0 };
                    break;
               case 10:
                    av_NRkp_cr = new List<double> { 44.4 };
                    av_NRkp_ucr = new List<double> { 62.9 };
                    break;
               case 11:
                    av_NRkp_cr = new List<double> { 40.0 };
                    av_NRkp_ucr = new List<double> { 71.3 };
                    break;
               case 12:
                    av_NRkp_cr = new List<double> { 50.3 };
                    av_NRkp_ucr = new List<double> { 71.3 };
                    break;
          }

          //ohneSpaltbewehrung
	     if (sharedMainWindow.mainViewModel.InputViewModel.DickehText < av_hmin_std)
	     {
	          // A member thinner than av_hmin_std selects the first splitting case. The flag can
	          // still be cleared later for id 11 and for cracked concrete; both steps run after
	          // this one, so they take precedence.
	          property_Spalten2 = false; //<- Eingabewert von Abstand1 entspricht av_ccrSp1
	     }
	     else
	     {
	          property_Spalten2 = true;  //<- Eingabewert von Abstand1 entspricht av_ccrSp2
	     }

	     // The default of 1.5 × av_hef needs the embedment switch to have run. It is replaced with
	     // fixed values only for ids 1, 3, 5 and 7. For the other ids it stays, e.g. 69 for id 2
	     // (hef 46) and 150 for id 9.
	     av_ccrSp1_std = 1.5 * av_hef; //<- ergibt sich aus der DIBt-Anlage13,Tabelle4
          switch (ankerDimensionId)
          {
               case 1:
                    av_N0RkSp1_std = 7.5;
                    av_ccrSp1_std = 100.0;
                    break;
               case 3:
                    av_N0RkSp1_std = 9.0;
                    av_ccrSp1_std = 100.0;
                    break;
               case 5:
                    av_N0RkSp1_std = 17.9;
                    av_ccrSp1_std = 125.0;
                    break;
               case 7:
                    av_N0RkSp1_std = 26.5;
                    av_ccrSp1_std = 150.0;
                    break;
          }
          // Copying here gives ids 1, 3, 5 and 7 identical first and second splitting values, e.g.
          // id 5 gets 17.9 and 125 for both. The next switch overrides the copy for the other ids.
          av_N0RkSp2_std = av_N0RkSp1_std;
          av_ccrSp2_std = av_ccrSp1_std;
          // The second splitting distance is a multiple of av_hef, with fixed values for materials
          // from 500. Id 2 with material 100 gives 2 × 46 = 92, and with material 600 it gives
          // 115. Id 9 gives 2.2 × 100 = 220 either way. Id 12 gives 2.5 × 125 = 312.5.
          switch (ankerDimensionId)
          {
               case 2:
                    av_N0RkSp1_std = 9.0;
                    av_N0RkSp2_std = 12.0;
                    av_ccrSp2_std = 2.0 * av_hef; //<- ergibt sich aus der DIBt-Anlage13,Tabelle4
                    if (ankerMaterialId >= 500)
                    {
                         av_ccrSp2_std = 115;
                    }
                    break;
               case 4:
                    av_N0RkSp1_std = 12.0;
                    av_N0RkSp2_std = 16.0;
                    av_ccrSp2_std = 2.0 * av_hef;
                    if (ankerMaterialId >= 500)
                    {
                         av_ccrSp2_std = 125;
                    }
                    break;
               case 6:
                    av_N0RkSp1_std = 20.0;
                    av_N0RkSp2_std = 25.0;
                    av_ccrSp2_std = 2.0 * av_hef;
                    if (ankerMaterialId >= 500)
                    {
                         av_ccrSp2_std = 140;
                    }
                    break;
               case 8:
                    av_N0RkSp1_std = 30.0;
                    av_N0RkSp2_std = 35.0;
                    av_ccrSp2_std = 2.0 * av_hef;
                    if (ankerMaterialId >= 500)
                    {
                         av_ccrSp2_std = 200;
                    }
                    break;
               case 9:
                    av_N0RkSp1_std = 40.0;
                    av_N0RkSp2_std = 50.50;
                    av_ccrSp2_std = 2.20 * av_hef;
                    if (ankerMaterialId >= 500)
                    {
                         av_ccrSp2_std = 220;
                    }
                    break;
               case 10:
                    av_N0RkSp1_std = 62.30;
                    av_N0RkSp2_std = 62.30;
                    av_ccrSp2_std = 1.50 * av_hef;
                    break;
               case 11:
                    av_N0RkSp1_std = 70.60;
                    // Id 11 sets both distances to 250 and clears property_Spalten2, whatever the
                    // member thickness was.
                    av_ccrSp1_std = 250.0; //<- Nachweis der min, ccrSp1 nur relevant für Bauteildicken <= 400mm
                    property_Spalten2 = false;
                    av_ccrSp2_std = 250.0;
                    break;
               case 12:
                    av_N0RkSp1_std = 50.0;
                    av_N0RkSp2_std = 70.60;
                    av_ccrSp2_std = 2.5 * av_hef;
                    break;
          }


          // The default of 2.5 × av_hef is kept only for ids 2, 4, 6 and 8, e.g. 150 for id 4 (hef
          // 60). For the ids in the first case it is overwritten with the standard distance.
          av_ccrSp1_min = 2.5 * av_hef;
          switch (ankerDimensionId)
          {
               // For these ids the minimum-thickness splitting values are simply the standard
               // ones.
               case 1: case 3: case 5: case 7: case 9: case 10: case 11: case 12:
                    av_N0RkSp1_min =  av_N0RkSp1_std;
                    av_ccrSp1_min = av_ccrSp1_std;
					av_N0RkSp2_min = av_N0RkSp2_std;
					av_ccrSp2_min = av_ccrSp2_std;
                    break;
               // For the even ids, the first minimum splitting value matches that id's second
               // standard value (12, 16, 25, 35). Both minimum cases share that value and the 2.5
               // × av_hef distance, e.g. 115 for id 2.
               case 2:
                    av_N0RkSp1_min = 12.0;
                    av_N0RkSp2_min =  av_N0RkSp1_min;
                    av_ccrSp2_min = av_ccrSp1_min;
                    break;
               case 4:
                    av_N0RkSp1_min = 16.0;
                    av_N0RkSp2_min =  av_N0RkSp1_min;
                    av_ccrSp2_min = av_ccrSp1_min;
                    break;
               case 6:
                    av_N0RkSp1_min = 25.0;
                    av_N0RkSp2_min =  av_N0RkSp1_min;
                    av_ccrSp2_min = av_ccrSp1_min;
                    break;
               case 8:
                    av_N0RkSp1_min = 35.0;
                    av_N0RkSp2_min =  av_N0RkSp1_min;
                    av_ccrSp2_min = av_ccrSp1_min;
                    break;

          }

	     //ohneSpaltbewehrung
	     //wenn Beton gerissen ist, greift die Spalten-Formel für ungerissen Beton:
          if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0) //<- gerissen
          {
               // This block runs after every other splitting assignment, including the id 11
               // override, so in cracked concrete its result is final. For example, id 2 with
               // material 100 ends with av_ccrSp1_std = max(69, 92) = 92, and with material 600
               // max(69, 115) = 115. The second splitting values are left as computed.
               property_Spalten2 = false;
			av_N0RkSp1_std = 0;
			av_N0RkSp1_min = 0;
			av_ccrSp1_std = Math.Max(av_ccrSp1_std, av_ccrSp2_std);
          }

          // Ids 9 to 12, and any larger id, get 2.8; ids up to 8 keep 2.4.
          av_k8 = 2.4;
          if (ankerDimensionId > 8)
          {
               av_k8 = 2.8;
          }
          // av_lf copies av_hef and av_dnom copies av_MGewinde, so both reflect the switches
          // above.
          av_lf = av_hef;
          av_dnom = av_MGewinde;

          //diameterControlled
          property_diameterC1 = true;
          // Both flags start true. The default branch clears them for ids 1, 3, 5, 7, 10, 11 and
          // 12 and leaves the seismic pull-out lists untouched. For the listed ids the first value
          // equals the cracked pull-out value above (e.g. 16.0 for id 6), and the second is lower.
          property_diameterC2 = true;
          switch (ankerDimensionId)
          {
               case 2:
                    av_NRkp_eq1 = new List<double> { 5.0 };
                    av_NRkp_eq2 = new List<double> { 2.3 };
                    break;
               case 4:
                    av_NRkp_eq1 = new List<double> { 9.0 };
                    av_NRkp_eq2 = new List<double> { 3.6 };
                    break;
               case 6:
                    av_NRkp_eq1 = new List<double> { 16.0 };
                    av_NRkp_eq2 = new List<double> { 10.2 };
                    break;
               case 8:
                    av_NRkp_eq1 = new List<double> { 25.0 };
                    av_NRkp_eq2 = new List<double> { 13.8 };
                    break;
               case 9:
                    av_NRkp_eq1 = new List<double> { 36.0 };
                    av_NRkp_eq2 = new List<double> { 24.4 };
                    break;
               default:
                    property_diameterC1 = false;
		          property_diameterC2 = false;
                    break;
          }

          //steelFailureControlled
          property_steelC1 = true;
          // Both steel flags are true for every id. The seismic tension values copy av_NRks and
          // av_gammaMsN, so this block has to follow the steel switch. For example, id 9 with
          // material 600 gives 108 and 1.68. The shear factors restart at 1.25 here, independent
          // of av_gammaMsV.
          property_steelC2 = true;
          av_NRks_eq1 = av_NRks;
          av_NRks_eq2 = av_NRks;
          av_gammaMsN_eq1 = av_gammaMsN;
          av_gammaMsN_eq2 = av_gammaMsN;
          av_gammaMsV_eq1 = 1.25; //<- Teilsicherheitsbeiwert für Stahlversagen unter Querlast
          av_gammaMsV_eq2 = 1.25; //<- Teilsicherheitsbeiwert für Stahlversagen unter Querlast

          // Seismic shear resistances are set only for ids 2, 4, 6, 8 and 9, with the second value
          // below the first in each case. For id 9 the factors 1.33, or 1.40 for materials from
          // 500, match that id's static shear factor.
          switch (ankerDimensionId)
          {
               case 2:
                    av_VRks_eq1 = 9.3;
                    av_VRks_eq2 = 6.7;
                    break;
               case 4:
                    av_VRks_eq1 = 20.0;
                    av_VRks_eq2 = 14.0;
                    break;
               case 6:
                    av_VRks_eq1 = 27.0;
                    av_VRks_eq2 = 16.20;
                    break;
               case 8:
                    av_VRks_eq1 = 44.0;
                    av_VRks_eq2 = 35.70;
                    break;
               case 9:
                    av_VRks_eq1 = 69.0;
                    av_VRks_eq2 = 55.20;
                    av_gammaMsV_eq1 = 1.33; //<- Teilsicherheitsbeiwert für Stahlversagen unter Querlast
                    av_gammaMsV_eq2 = 1.33; //<- Teilsicherheitsbeiwert für Stahlversagen unter Querlast
                    if (ankerMaterialId >= 500)
                    {
                         av_gammaMsV_eq1 = 1.40;
                         av_gammaMsV_eq2 = 1.40;
                    }
                    break;
          }

          //deltaFactor
          switch (ankerDimensionId)
          {
               // These ids are the same five that receive seismic pull-out and shear values above.
               case 2:
                    av_deltaNeq = 2.3;
                    av_deltaVeq = 3.0;
                    break;
               case 4:
                    av_deltaNeq = 4.1;
                    av_deltaVeq = 2.7;
                    break;
               case 6:
                    av_deltaNeq = 4.9;
                    av_deltaVeq = 3.5;
                    break;
               case 8:
                    av_deltaNeq = 3.6;
                    av_deltaVeq = 4.3;
                    break;
               case 9:
                    av_deltaNeq = 5.1;
                    av_deltaVeq = 4.7;
                    break;
               // Every other id gets 0.0 for both factors, so no value from an earlier selection
               // is carried over.
               default:
                    av_deltaNeq = 0.0;
                    av_deltaVeq = 0.0;
                    break;
          }

	     // Fire resistances are split by material at 500. Each list holds four values that never
	     // increase from first to last entry. Below 500, ids 1, 3, 5 and 7 use the same list for
	     // tension and shear, while the even ids have separate shear lists.
	     if (ankerMaterialId < 500)
	     {
	          //NRkSfi[Brand in (F30,F60,F90,F120)]
	          switch (ankerDimensionId)
	          {
	               case 1:
	                    av_NRksfi = new List<double> { 1.5, 1.1, 0.8, 0.6 };
	                    break;
	               case 3:
	                    av_NRksfi = new List<double> { 2.6, 1.9, 1.3, 1.0 };
                         break;
	               case 5:
	                    av_NRksfi = new List<double> { 4.1, 3.0, 1.9, 1.3 };
	                    break;
	               case 7:
	                    av_NRksfi = new List<double> { 7.7, 5.6, 3.5, 2.5 };
	                    break;
	               case 2:
	                    av_NRksfi = new List<double> { 1.5, 1.1, 0.8, 0.7 };
	                    break;
	               case 4:
	                    av_NRksfi = new List<double> { 2.6, 1.9, 1.4, 1.2 };
	                    break;
	               case 6:
	                    av_NRksfi = new List<double> { 4.1, 3.0, 2.4, 2.2 };
	                    break;
	               case 8:
	                    av_NRksfi = new List<double> { 7.7, 5.6, 4.4, 4.0 };
	                    break;
	               case 9:
	                    av_NRksfi = new List<double> { 9.4, 8.2, 6.9, 6.3 };
	                    break;
	               case 10:
	                    av_NRksfi = new List<double> { 13.6, 11.8, 10.0, 9.1 };
	                    break;
	               case 12:
	                    av_NRksfi = new List<double> { 17.6, 15.3, 13.0, 11.8 };
	                    break;
	          }

	          //VRkSfi[Brand in (F30,F60,F90,F120)]
	          switch (ankerDimensionId)
	          {
	               // In this branch, the shear lists for ids 1, 3, 5 and 7 repeat the tension
	               // lists above exactly.
	               case 1:
	                    av_VRksfi = new List<double> { 1.5, 1.1, 0.8, 0.6 };
	                    break;
	               case 3:
	                    av_VRksfi = new List<double> { 2.6, 1.9, 1.3, 1.0 };
	                    break;
	               case 5:
	                    av_VRksfi = new List<double> { 4.1, 3.0, 1.9, 1.3 };
	                    break;
	               case 7:
	                    av_VRksfi = new List<double> { 7.7, 5.6, 3.5, 2.5 };
	                    break;
	               case 2:
	                    av_VRksfi = new List<double> { 1.6, 1.5, 1.2, 1.0 };
	                    break;
	               case 4:
	                    av_VRksfi = new List<double> { 2.6, 2.5, 2.1, 2.0 };
	                    break;
	               case 6:
	                    av_VRksfi = new List<double> { 4.1, 3.6, 3.5, 3.4 };
	                    break;
	               case 8:
	                    av_VRksfi = new List<double> { 7.7, 6.8, 6.5, 6.4 };
	                    break;
	               case 9:
	                    av_VRksfi = new List<double> { 11.0, 11.0, 10.0, 10.0 };
	                    break;
	               case 10:
	                    av_VRksfi = new List<double> { 16.0, 15.0, 15.0, 14.0 };
	                    break;
	               case 12:
	                    av_VRksfi = new List<double> { 20.6, 19.8, 19.0, 18.6 };
	                    break;
	          }

	          //M0RkSfi[Brand in (F30,F60,F90,F120)]
	          switch (ankerDimensionId)
	          {
	               // Bending lists follow the same four-entry layout as the tension and shear
	               // lists, indexed by the same fire class.
	               case 1:
	                    av_M0Rksfi = new List<double> { 1.5, 1.2, 0.8, 0.6 };
                         break;
	               case 3:
	                    av_M0Rksfi = new List<double> { 3.3, 2.5, 1.7, 1.2 };
                         break;
	               case 5:
	                    av_M0Rksfi = new List<double> { 6.4, 4.7, 3.0, 2.1 };
                         break;
	               case 7:
	                    av_M0Rksfi = new List<double> { 16.3, 11.9, 7.5, 5.3 };
                         break;
	               case 2:
	                    av_M0Rksfi = new List<double> { 1.7, 1.6, 1.2, 1.1 };
                         break;
	               case 4:
	                    av_M0Rksfi = new List<double> { 3.3, 3.2, 2.7, 2.5 };
	                    break;
	               case 6:
	                    av_M0Rksfi = new List<double> { 6.4, 5.6, 5.4, 5.3 };
	                    break;
	               case 8:
	                    av_M0Rksfi = new List<double> { 16.3, 14.0, 14.0, 13.0 };
	                    break;
	               case 9:
	                    av_M0Rksfi = new List<double> { 29.0, 28.0, 27.0, 26.0 };
	                    break;
	               case 10:
	                    av_M0Rksfi = new List<double> { 50.0, 48.0, 47.0, 46.0 };
	                    break;
	               case 12:
	                    av_M0Rksfi = new List<double> { 75.0, 72.0, 69.0, 68.0 };
	                    break;
	          }
	     }
	     else
	     {
	          //NRkSfi[Brand in (F30,F60,F90,F120)]
	          switch (ankerDimensionId)
	          {
	               // From material 500 on, each id has identical tension and shear lists. Ids 3/4,
	               // 5/6 and 7/8 also share their tension lists, while ids 1 and 2 differ.
	               case 1:
	                    av_NRksfi = new List<double> { 3.2, 2.5, 1.9, 1.6 };
	                    break;
	               case 3:
	                    av_NRksfi = new List<double> { 6.9, 5.3, 3.6, 2.8 };
	                    break;
	               case 5:
	                    av_NRksfi = new List<double> { 12.7, 9.4, 6.1, 4.5 };
	                    break;
	               case 7:
	                    av_NRksfi = new List<double> { 23.7, 17.6, 11.5, 8.4 };
	                    break;
	               case 2:
	                    av_NRksfi = new List<double> { 3.8, 2.9, 2.0, 1.6 };
	                    break;
	               case 4:
	                    av_NRksfi = new List<double> { 6.9, 5.3, 3.6, 2.8 };
	                    break;
	               case 6:
	                    av_NRksfi = new List<double> { 12.7, 9.4, 6.1, 4.5 };
	                    break;
	               case 8:
	                    av_NRksfi = new List<double> { 23.7, 17.6, 11.5, 8.4 };
	                    break;
	               case 9:
	                    av_NRksfi = new List<double> { 33.5, 25.0, 16.4, 12.1 };
	                    break;
	               case 11:
	                    av_NRksfi = new List<double> { 48.2, 35.9, 23.6, 17.4 };
	                    break;
	          }

	          //VRkSfi[Brand in (F30,F60,F90,F120)]
	          switch (ankerDimensionId)
	          {
	               case 1:
	                    av_VRksfi = new List<double> { 3.2, 2.5, 1.9, 1.6 };
	                    break;
	               case 3:
	                    av_VRksfi = new List<double> { 6.9, 5.3, 3.6, 2.8 };
	                    break;
	               case 5:
	                    av_VRksfi = new List<double> { 12.7, 9.4, 6.1, 4.5 };
	                    break;
	               case 7:
	                    av_VRksfi = new List<double> { 23.7, 17.6, 11.5, 8.4 };
	                    break;
	               case 2:
	                    av_VRksfi = new List<double> { 3.8, 2.9, 2.0, 1.6 };
	                    break;
	               case 4:
	                    av_VRksfi = new List<double> { 6.9, 5.3, 3.6, 2.8 };
	                    break;
	               case 6:
	                    av_VRksfi = new List<double> { 12.7, 9.4, 6.1, 4.5 };
	                    break;
	               case 8:
	                    av_VRksfi = new List<double> { 23.7, 17.6, 11.5, 8.4 };
	                    break;
	               case 9:
	                    av_VRksfi = new List<double> { 33.5, 25.0, 16.4, 12.1 };
	                    break;
	               case 11:
	                    av_VRksfi = new List<double> { 48.2, 35.9, 23.6, 17.4 };
	                    break;
	          }

	          //M0RkSfi[Brand in (F30,F60,F90,F120)]
	          switch (ankerDimensionId)
	          {
	               // Bending values in this branch are paired the same way, except that id 4
	               // begins with 9.0 where id 3 begins with 8.9.
	               case 1:
	                    av_M0Rksfi = new List<double> { 3.2, 2.6, 2.0, 1.6 };
	                    break;
	               case 3:
	                    av_M0Rksfi = new List<double> { 8.9, 6.8, 4.7, 3.6 };
	                    break;
	               case 5:
	                    av_M0Rksfi = new List<double> { 19.7, 14.6, 9.5, 7.0 };
	                    break;
	               case 7:
	                    av_M0Rksfi = new List<double> { 50.1, 37.2, 24.2, 17.8 };
	                    break;
	               case 2:
	                    av_M0Rksfi = new List<double> { 3.8, 2.9, 2.1, 1.6 };
	                    break;
	               case 4:
	                    av_M0Rksfi = new List<double> { 9.0, 6.8, 4.7, 3.6 };
	                    break;
	               case 6:
	                    av_M0Rksfi = new List<double> { 19.7, 14.6, 9.5, 7.0 };
	                    break;
	               case 8:
	                    av_M0Rksfi = new List<double> { 50.1, 37.2, 24.2, 17.8 };
	                    break;
	               case 9:
	                    av_M0Rksfi = new List<double> { 88.8, 66.1, 43.4, 32.1 };
	                    break;
	               case 11:
	                    av_M0Rksfi = new List<double> { 153.5, 114.30, 75.10, 55.50 };
	                    break;
	          }
	     }
		}
	}
}
