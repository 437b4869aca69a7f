/*
 * Fills the class's shared av_ fields with fixed values for one anchor article. The lookups use
 * ankerDimensionId, ankerFestigkeitId and ankerListeId, plus selections read from the input view
 * model reached through sharedMainWindow. Both methods work in the same order: thread and nut
 * geometry, then the washer via getUScheibe and get_As_Gewinde, hole diameters, embedment depths,
 * member thickness, spacing and edge distances, partial safety factors, steel resistances, and
 * finally constants. Later steps read fields set earlier, such as av_MGewinde, av_d0 and av_hef,
 * so the order of steps matters. None of the switches has a default, so an id that matches no case
 * leaves those fields at whatever they held before the call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace SharedLib.Backend {
	public partial class Zulassungswerte {
		/// <summary>
		/// Every table here is keyed on ankerDimensionId 1 to 8, except the safety factors and
		/// resistances, which are keyed first on ankerFestigkeitId. Values from the first switch
		/// feed later steps: av_d0 enters the minimum thickness, and av_MGewinde becomes
		/// av_dA_Anbauteil, av_dA_Bohrloch and av_dnom.
		/// </summary>
		public void getWerte_A_2024()//for Article A
		{
			switch (ankerDimensionId) {
				case 1:
					av_MGewinde = 8;
					av_SW = 13;
					av_Mutterhoehe = 6.5;
					av_Mutterdurchmesser = 14.38;
					av_d0 = 10;
					av_Tinst = 10;
					av_tvs = 3.4;
					break;
				case 2:
					av_MGewinde = 10;
					av_SW = 17;
					av_Mutterhoehe = 8;
					av_Mutterdurchmesser = 18.90;
					av_d0 = 12;
					av_Tinst = 20;
					av_tvs = 3;
					break;
				case 3:
					av_MGewinde = 12;
					av_SW = 19;
					av_Mutterhoehe = 10;
					av_Mutterdurchmesser = 21.10;
					av_d0 = 14;
					av_Tinst = 40;
					av_tvs = 2.5;
					break;
				case 4:
					av_MGewinde = 16;
					av_SW = 24;
					av_Mutterhoehe = 13;
					av_Mutterdurchmesser = 26.75;
					av_d0 = 18;
					av_Tinst = 60;
					av_tvs = 2;
					break;
				case 5:
					av_MGewinde = 20;
					av_SW = 30;
					av_Mutterhoehe = 16;
					av_Mutterdurchmesser = 32.95;
					av_d0 = 22;
					av_Tinst = 100;
					av_tvs = 2;
					break;
				case 6:
					av_MGewinde = 24;
					av_SW = 36;
					av_Mutterhoehe = 19;
					av_Mutterdurchmesser = 39.55;
					av_d0 = 28;
					av_Tinst = 170;
					av_tvs = 2;
					break;
				case 7:
					av_MGewinde = 27;
					av_SW = 41;
					av_Mutterhoehe = 22;
					av_Mutterdurchmesser = 45.20;
					av_d0 = 30;
					av_Tinst = 250;
					av_tvs = 2;
					break;
				case 8:
					av_MGewinde = 30;
					av_SW = 46;
					av_Mutterhoehe = 24;
					av_Mutterdurchmesser = 50.85;
					av_d0 = 35;
					av_Tinst = 300;
					av_tvs = 2;
					break;
			}

			// Strength 460 at dimension 3 overrides the av_Tinst of 40 set just above with 35.
			// This must run after the switch, or the table value would overwrite it.
			if (ankerFestigkeitId == 460 && ankerDimensionId == 3) {
				av_Tinst = 35;
			}

			// av_tvs is cleared only when both the Abstandsmontage selection and the Montageart
			// selection have ID 0. If either is non-zero, the table value stays.
			if (sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID == 0 && sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 0) {
				av_tvs = 0;
			}

			// The "VS" washer is chosen only when the gap is filled and an Abstandsmontage item
			// with an ID above 0 is selected. Any other combination uses "DIN_125". Both calls run
			// after the thread geometry for this dimension is set.
			if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled && sharedMainWindow.mainViewModel.InputViewModel.AbstandsmontageSelectedItem.ID > 0) {
				getUScheibe("VS");
			} else {
				getUScheibe("DIN_125");
			}

			// Runs after av_MGewinde has been set for the current dimension.
			get_As_Gewinde();

			av_Fi = 1; //Faktor Lastverteilung bei Schub (A)

			//Lochdurchmesser of Anbauteil
			switch (ankerDimensionId) {
				case 1:
					av_df_vm = 9;
					av_df_dm = 12;
					break;
				case 2:
					av_df_vm = 12;
					av_df_dm = 14;
					break;
				case 3:
					av_df_vm = 14;
					av_df_dm = 16;
					break;
				case 4:
					av_df_vm = 18;
					av_df_dm = 20;
					break;
				case 5:
					av_df_vm = 22;
					av_df_dm = 24;
					break;
				case 6:
					av_df_vm = 26;
					av_df_dm = 30;
					break;
				case 7:
					av_df_vm = 30;
					av_df_dm = 33;
					break;
				case 8:
					av_df_vm = 33;
					av_df_dm = 40;
					break;
			}

			// Montageart Id 1 takes av_df_vm; any other Id, including 0, takes av_df_dm. For
			// example, dimension 4 gives av_df 18 with Id 1 and 20 otherwise.
			if (sharedMainWindow.mainViewModel.InputViewModel.SelectedMontageart.Id == 1) {
				av_df = av_df_vm;
			} else {
				av_df = av_df_dm;
			}

			// Both diameters equal the thread size here, whereas getWerte_IG takes av_dA_Bohrloch
			// from a separate table that is larger than the thread.
			av_dA_Anbauteil = av_MGewinde;
			av_dA_Bohrloch = av_MGewinde;

			switch (ankerDimensionId) {
				case 1:
					av_hefMin = 60;
					av_hefMax = 160;
					break;
				case 2:
					av_hefMin = 60;
					av_hefMax = 200;
					break;
				case 3:
					av_hefMin = 70;
					av_hefMax = 240;
					break;
				case 4:
					av_hefMin = 80;
					av_hefMax = 320;
					break;
				case 5:
					av_hefMin = 90;
					av_hefMax = 400;
					break;
				case 6:
					av_hefMin = 96;
					av_hefMax = 480;
					break;
				case 7:
					av_hefMin = 108;
					av_hefMax = 540;
					break;
				case 8:
					av_hefMin = 120;
					av_hefMax = 600;
					break;
			}

			// A negative av_hef counts as unset and becomes the lower limit. A value that is
			// already set is kept as it is, even if it lies outside av_hefMin to av_hefMax.
			if (av_hef < 0) { //Möglich only if av_hef has not been selected in MontageDialog
				av_hef = av_hefMin;
			}

			// Up to dimension 3 the minimum thickness is the larger of 100 and Av_hef + 30, so
			// Av_hef 60 gives 100 and Av_hef 90 gives 120. Larger dimensions add twice av_d0
			// instead, and the av_hefMin term wins only when Av_hef is below av_hefMin. For
			// example, dimension 4 with Av_hef 80 gives 80 + 2·18 = 116.
			if (ankerDimensionId <= 3) {
				av_hmin_std = Math.Max(100, Av_hef + 30);
			} else {
				av_hmin_std = Math.Max(Av_hef + 2 * av_d0, av_hefMin + 2 * av_d0);
			}

			// av_hmin starts equal to the standard value computed just above.
			av_hmin = av_hmin_std;
			av_h0 = Av_hef;  //Richtwert Versuchskörperhöhe

			//Randabstand and Bauteildicke
			switch (ankerDimensionId) {
				case 1:
					av_smin = 40;
					av_cmin = 35;
					break;
				case 2:
					av_smin = 50;
					av_cmin = 40;
					break;
				case 3:
					av_smin = 60;
					av_cmin = 45;
					break;
				case 4:
					av_smin = 75;
					av_cmin = 50;
					break;
				case 5:
					av_smin = 95;
					av_cmin = 60;
					break;
				case 6:
					av_smin = 115;
					av_cmin = 65;
					break;
				case 7:
					av_smin = 125;
					av_cmin = 75;
					break;
				case 8:
					av_smin = 140;
					av_cmin = 80;
					break;
			}

			//Teilsicherheitsgerade
			switch (ankerFestigkeitId) {
				// Strengths 460 and 560 share one set of factors, 480, 580 and 880 share another,
				// and 50, 70 and 80 each have their own. Any other strength id leaves all three
				// factors unchanged.
				case 460:
				case 560:
					av_gammaMsN = 2; av_gammaMsV = 1.67; av_gammaMsM = 1.67;
					break;
				case 480:
				case 580:
				case 880:
					av_gammaMsN = 1.5; av_gammaMsV = 1.25; av_gammaMsM = 1.25;
					break;
				case 50:
					av_gammaMsN = 2.86; av_gammaMsV = 2.38; av_gammaMsM = 2.38;
					break;
				case 70:
					av_gammaMsN = 1.87; av_gammaMsV = 1.56; av_gammaMsM = 1.56;
					// The override comes after the default assignment for this strength, so for
					// ankerListeId 104000 or 124000 the 1.5/1.25 set wins.
					if (ankerListeId == 104000 || ankerListeId == 124000) {//A4 DIA only
						av_gammaMsN = 1.5; av_gammaMsV = 1.25; av_gammaMsM = 1.25;
					}
					break;
				case 80:
					av_gammaMsN = 1.6; av_gammaMsV = 1.33; av_gammaMsM = 1.33;
					if (ankerListeId == 104000 || ankerListeId == 124000) {//A4 DIA only
						av_gammaMsN = 1.5; av_gammaMsV = 1.25; av_gammaMsM = 1.25;
					}
					break;
			}

			//Stahlbruch unter Zug and Stahlbruch unter Querlast
			switch (ankerFestigkeitId) {
				// The tables are nested, strength first and dimension second. 460 and 480 share
				// one table, and 560 and 580 share another.
				case 460:
				case 480:
					switch (ankerDimensionId) {
						case 1:
							av_NRks = 15; av_V0Rks = 9; av_M0Rks = 15;
							break;
						case 2:
							av_NRks = 23; av_V0Rks = 14; av_M0Rks = 30;
							break;
						case 3:
							av_NRks = 34; av_V0Rks = 20; av_M0Rks = 52;
							break;
						case 4:
							av_NRks = 63; av_V0Rks = 38; av_M0Rks = 133;
							break;
						case 5:
							av_NRks = 98; av_V0Rks = 59; av_M0Rks = 260;
							break;
						case 6:
							av_NRks = 141; av_V0Rks = 85; av_M0Rks = 449;
							break;
						case 7:
							av_NRks = 184; av_V0Rks = 110; av_M0Rks = 666;
							break;
						case 8:
							av_NRks = 224; av_V0Rks = 135; av_M0Rks = 900;
							break;
					}
					break;

				case 560:
				case 580:
					switch (ankerDimensionId) {
						case 1:
							av_NRks = 18; av_V0Rks = 11; av_M0Rks = 19;
							break;
						case 2:
							av_NRks = 29; av_V0Rks = 17; av_M0Rks = 37;
							break;
						case 3:
							av_NRks = 42; av_V0Rks = 25; av_M0Rks = 65;
							break;
						case 4:
							av_NRks = 79; av_V0Rks = 47; av_M0Rks = 166;
							break;
						case 5:
							av_NRks = 123; av_V0Rks = 74; av_M0Rks = 325;
							break;
						case 6:
							av_NRks = 177; av_V0Rks = 106; av_M0Rks = 561;
							break;
						case 7:
							av_NRks = 230; av_V0Rks = 138; av_M0Rks = 832;
							break;
						case 8:
							av_NRks = 281; av_V0Rks = 168; av_M0Rks = 1124;
							break;
					}
					break;

				case 880:
					switch (ankerDimensionId) {
						case 1:
							av_NRks = 29; av_V0Rks = 15; av_M0Rks = 30;
							break;
						case 2:
							av_NRks = 46; av_V0Rks = 23; av_M0Rks = 60;
							break;
						case 3:
							av_NRks = 67; av_V0Rks = 34; av_M0Rks = 105;
							break;
						case 4:
							av_NRks = 126; av_V0Rks = 63; av_M0Rks = 266;
							break;
						case 5:
							av_NRks = 196; av_V0Rks = 98; av_M0Rks = 519;
							break;
						case 6:
							av_NRks = 282; av_V0Rks = 141; av_M0Rks = 898;
							break;
						case 7:
							av_NRks = 367; av_V0Rks = 184; av_M0Rks = 1332;
							break;
						case 8:
							av_NRks = 449; av_V0Rks = 224; av_M0Rks = 1799;
							break;
					}
					break;

				case 50:
					switch (ankerDimensionId) {
						case 1:
							av_NRks = 18; av_V0Rks = 9; av_M0Rks = 19;
							break;
						case 2:
							av_NRks = 29; av_V0Rks = 15; av_M0Rks = 37;
							break;
						case 3:
							av_NRks = 42; av_V0Rks = 21; av_M0Rks = 65;
							break;
						case 4:
							av_NRks = 79; av_V0Rks = 39; av_M0Rks = 166;
							break;
						case 5:
							av_NRks = 123; av_V0Rks = 61; av_M0Rks = 325;
							break;
						case 6:
							av_NRks = 177; av_V0Rks = 88; av_M0Rks = 561;
							break;
						case 7:
							av_NRks = 230; av_V0Rks = 115; av_M0Rks = 832;
							break;
						case 8:
							av_NRks = 281; av_V0Rks = 140; av_M0Rks = 1124;
							break;
					}
					break;

				case 70:
					switch (ankerDimensionId) {
						case 1:
							av_NRks = 26; av_V0Rks = 13; av_M0Rks = 26;
							break;
						case 2:
							av_NRks = 41; av_V0Rks = 20; av_M0Rks = 52;
							break;
						case 3:
							av_NRks = 59; av_V0Rks = 30; av_M0Rks = 92;
							break;
						case 4:
							av_NRks = 110; av_V0Rks = 55; av_M0Rks = 233;
							break;
						case 5:
							av_NRks = 172; av_V0Rks = 86; av_M0Rks = 454;
							break;
						case 6:
							av_NRks = 247; av_V0Rks = 124; av_M0Rks = 785;
							break;
						case 7:
							av_NRks = 321; av_V0Rks = 161; av_M0Rks = 1165;
							break;
						case 8:
							av_NRks = 393; av_V0Rks = 196; av_M0Rks = 1574;
							break;
					}
					break;

				// The strength 80 table stops at dimension 6, so dimensions 7 and 8 leave av_NRks,
				// av_V0Rks and av_M0Rks with their previous values. Its rows 1 to 6 match those of
				// 880.
				case 80:
					switch (ankerDimensionId) {
						case 1:
							av_NRks = 29; av_V0Rks = 15; av_M0Rks = 30;
							break;
						case 2:
							av_NRks = 46; av_V0Rks = 23; av_M0Rks = 60;
							break;
						case 3:
							av_NRks = 67; av_V0Rks = 34; av_M0Rks = 105;
							break;
						case 4:
							av_NRks = 126; av_V0Rks = 63; av_M0Rks = 266;
							break;
						case 5:
							av_NRks = 196; av_V0Rks = 98; av_M0Rks = 519;
							break;
						case 6:
							av_NRks = 282; av_V0Rks = 141; av_M0Rks = 898;
							break;
					}
					break;
			}

			//Konstanten
			av_k8 = 2;
			// av_dnom is the thread size for this article, so the cap below is in thread-size
			// units.
			av_dnom = av_MGewinde;
			// Up to dimension 6, av_lf is Av_hef capped at 12·av_dnom. For M16 the cap is 192, so
			// Av_hef 250 gives 192. Dimensions 7 and 8 use a fixed cap of 300.
			if (ankerDimensionId <= 6) {
				av_lf = Math.Min(Av_hef, 12 * av_dnom);
			} else {
				av_lf = Math.Min(Av_hef, 300);
			}
		}

		/// <summary>
		/// Several ankerDimensionId values share one thread size: 1, 2, 10 and 20 map to 6, then 3,
		/// 4, 11 and 21 map to 8, and so on up to 9, 15 and 25, which map to 20. Ids 1 to 9 and 20
		/// to 25 fix the embedment depth, while 10 to 15 give a range instead. After the first
		/// switch, most tables are keyed on av_MGewinde rather than on the id, so every id in a
		/// group gets the same geometry and resistances.
		/// </summary>
		public void getWerte_IG()//for Article IG
		{
			switch (ankerDimensionId) {
				case 1:
				case 2:
				case 10:
				case 20:
					// This group sets no av_tvs, so that field keeps whatever value it had before
					// the call.
					av_MGewinde = 6;
					av_SW = 10;
					av_Mutterhoehe = 5;
					av_Mutterdurchmesser = 11.05;
					av_d0 = 12;
					av_Tinst = 10;
					av_Lig = 8;
					break;
				case 3:
				case 4:
				case 11:
				case 21:
					av_MGewinde = 8;
					av_SW = 13;
					av_Mutterhoehe = 6.5;
					av_Mutterdurchmesser = 14.38;
					av_d0 = 14;
					av_Tinst = 10;
					av_Lig = 8;
					av_tvs = 3.4;
					break;
				case 5:
				case 6:
				case 12:
				case 22:
					av_MGewinde = 10;
					av_SW = 17;
					av_Mutterhoehe = 8;
					av_Mutterdurchmesser = 18.90;
					av_d0 = 18;
					av_Tinst = 20;
					av_Lig = 10;
					av_tvs = 3;
					break;
				case 7:
				case 13:
				case 23:
					av_MGewinde = 12;
					av_SW = 19;
					av_Mutterhoehe = 10;
					av_Mutterdurchmesser = 21.10;
					av_d0 = 22;
					av_Tinst = 40;
					av_Lig = 12;
					av_tvs = 2.5;
					break;
				case 8:
				case 14:
				case 24:
					av_MGewinde = 16;
					av_SW = 24;
					av_Mutterhoehe = 12;
					av_Mutterdurchmesser = 26.75;
					av_d0 = 28;
					av_Tinst = 60;
					av_Lig = 16;
					av_tvs = 2;
					break;
				case 9:
				case 15:
				case 25:
					av_MGewinde = 20;
					av_SW = 30;
					av_Mutterhoehe = 16;
					av_Mutterdurchmesser = 32.95;
					av_d0 = 35;
					av_Tinst = 100;
					av_Lig = 20;
					av_tvs = 2;
					break;
			}

			// Unlike getWerte_A_2024, the washer choice here depends only on GapFilled and not on
			// the Abstandsmontage selection.
			if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled) {
				getUScheibe("VS");
			} else {
				getUScheibe("DIN_125");
			}

			// av_dA_Bohrloch here is larger than the thread size, for example thread 8 gives 12
			// and thread 20 gives 30.
			switch (av_MGewinde) {
				case 6:
					av_df_vm = 7;
					av_dA_Bohrloch = 10;
					break;
				case 8:
					av_df_vm = 9;
					av_dA_Bohrloch = 12;
					break;
				case 10:
					av_df_vm = 12;
					av_dA_Bohrloch = 16;
					break;
				case 12:
					av_df_vm = 14;
					av_dA_Bohrloch = 20;
					break;
				case 16:
					av_df_vm = 18;
					av_dA_Bohrloch = 24;
					break;
				case 20:
					av_df_vm = 22;
					av_dA_Bohrloch = 30;
					break;
			}

			// av_df always takes the first column; the Montageart selection is not consulted for
			// this article.
			av_df = av_df_vm;
			av_dA_Anbauteil = av_MGewinde;
			get_As_Gewinde();
			av_Fi = 1;

			// Ids 1 to 9 and 20 to 25 set av_hef directly. Ids 10 to 15 set only av_hefMin and
			// av_hefMax and leave av_hef as it was.
			switch (ankerDimensionId) {
				case 1:
					av_hef = 80;
					break;
				case 2:
					av_hef = 90;
					break;
				case 3:
					av_hef = 80;
					break;
				case 4:
					av_hef = 100;
					break;
				case 5:
					av_hef = 80;
					break;
				case 6:
					av_hef = 100;
					break;
				case 7:
					av_hef = 125;
					break;
				case 8:
					av_hef = 170;
					break;
				case 9:
					av_hef = 200;
					break;
				case 10:
					av_hefMin = 60;
					av_hefMax = 200;
					break;
				case 11:
					av_hefMin = 70;
					av_hefMax = 240;
					break;
				case 12:
					av_hefMin = 80;
					av_hefMax = 320;
					break;
				case 13:
					av_hefMin = 90;
					av_hefMax = 400;
					break;
				case 14:
					av_hefMin = 96;
					av_hefMax = 480;
					break;
				case 15:
					av_hefMin = 120;
					av_hefMax = 600;
					break;
				case 20:
					av_hef = 90;
					break;
				case 21:
					av_hef = 110;
					break;
				case 22:
					av_hef = 125;
					break;
				case 23:
					av_hef = 170;
					break;
				case 24:
					av_hef = 210;
					break;
				case 25:
					av_hef = 270;
					break;
			}

			// For fixed-depth ids, av_hefMin is set equal to that depth so the thickness formula
			// below uses it. For ids 10 to 15 the tabled av_hefMin stays.
			if (ankerDimensionId < 10 || ankerDimensionId >= 20) {
				av_hefMin = av_hef;
			}

			// Only ids 10 to 15 can arrive here with a negative av_hef, because every fixed-depth
			// id has just set a positive value. An unset depth becomes the lower limit, for
			// example 70 for id 11.
			if (av_hef < 0) {
				av_hef = av_hefMin;
			}

			switch (av_MGewinde) {
				case 6:
					av_smin = 50;
					av_cmin = 40;
					break;
				case 8:
					av_smin = 60;
					av_cmin = 45;
					break;
				case 10:
					av_smin = 75;
					av_cmin = 50;
					break;
				case 12:
					av_smin = 95;
					av_cmin = 60;
					break;
				case 16:
					av_smin = 115;
					av_cmin = 65;
					break;
				case 20:
					av_smin = 140;
					av_cmin = 80;
					break;
			}

			// Threads 6 and 8 use the rule of the larger of 100 and Av_hef + 30. Larger threads
			// add twice av_d0, so thread 10 with Av_hef 80 and av_d0 18 gives 116.
			if (av_MGewinde == 6 || av_MGewinde == 8) {
				av_hmin_std = Math.Max(100, Av_hef + 30);
			} else {
				av_hmin_std = Math.Max(Av_hef + 2 * av_d0, av_hefMin + 2 * av_d0);
			}

			av_hmin = av_hmin_std;
			av_h0 = Av_hef;

			//Teilsicherheitsgerade
			switch (ankerFestigkeitId) {//Fub
				// Only strengths 580, 880, 50 and 70 have factors here. Any other id leaves the
				// three factors unchanged.
				case 580:
				case 880:
					av_gammaMsN = 1.5; av_gammaMsV = 1.25; av_gammaMsM = 1.25;
					break;
				case 50:
					av_gammaMsN = 2.86; av_gammaMsV = 2.38; av_gammaMsM = 2.38;
					break;
				case 70:
					av_gammaMsN = 1.87; av_gammaMsV = 1.56; av_gammaMsM = 1.56;
					break;
			}
			//Stahlbruch unter Zug and Stahlbruch unter Querlast
			switch (ankerFestigkeitId) {
				case 580:
					switch (av_MGewinde) {
						case 6:
							av_NRks = 10; av_V0Rks = 6; av_M0Rks = 8;
							break;
						case 8:
							av_NRks = 17; av_V0Rks = 10; av_M0Rks = 19;
							break;
						case 10:
							av_NRks = 29; av_V0Rks = 17; av_M0Rks = 37;
							break;
						case 12:
							av_NRks = 42; av_V0Rks = 25; av_M0Rks = 66;
							break;
						case 16:
							av_NRks = 76; av_V0Rks = 45; av_M0Rks = 167;
							break;
						case 20:
							av_NRks = 123; av_V0Rks = 74; av_M0Rks = 325;
							break;
					}
					break;

				case 880:
					switch (av_MGewinde) {
						case 6:
							av_NRks = 16; av_V0Rks = 8; av_M0Rks = 12;
							break;
						case 8:
							av_NRks = 27; av_V0Rks = 14; av_M0Rks = 30;
							break;
						case 10:
							av_NRks = 46; av_V0Rks = 23; av_M0Rks = 60;
							break;
						case 12:
							av_NRks = 67; av_V0Rks = 34; av_M0Rks = 105;
							break;
						case 16:
							av_NRks = 121; av_V0Rks = 60; av_M0Rks = 267;
							break;
						case 20:
							av_NRks = 196; av_V0Rks = 98; av_M0Rks = 519;
							break;
					}
					break;

				case 50:
					// Strength 50 has values only for thread 20. There, ankerListeId 122000 gets
					// av_NRks 123 and any other list id gets 124. Other thread sizes keep their
					// previous resistances.
					if (av_MGewinde == 20) {
						if (ankerListeId == 122000) {
							av_NRks = 123;
						} else {
							av_NRks = 124;
						}

						av_V0Rks = 62; av_M0Rks = 643;
					}
					break;

				case 70:
					switch (av_MGewinde) {
						case 6:
							av_NRks = 14; av_V0Rks = 7; av_M0Rks = 11;
							break;
						case 8:
							av_NRks = 26; av_V0Rks = 13; av_M0Rks = 26;
							break;
						case 10:
							av_NRks = 41; av_V0Rks = 20; av_M0Rks = 53;
							break;
						case 12:
							av_NRks = 59; av_V0Rks = 30; av_M0Rks = 92;
							break;
						case 16:
							av_NRks = 110; av_V0Rks = 55; av_M0Rks = 234;
							break;
						case 20:
							av_NRks = 172; av_V0Rks = 86; av_M0Rks = 454;
							break;
					}
					break;
			}

			//Konstanten
			av_k8 = 2;
			// Here av_dnom is the drilled diameter av_dA_Bohrloch rather than the thread size, so
			// the cap is larger: thread 10 gives av_dnom 16 and a cap of 192. Thread 20 uses a
			// fixed cap of 300 instead.
			av_dnom = av_dA_Bohrloch;
			if (av_MGewinde == 20) {
				av_lf = Math.Min(Av_hef, 300);
			} else {
				av_lf = Math.Min(Av_hef, 12 * av_dnom);
			}
		}
	}
}
