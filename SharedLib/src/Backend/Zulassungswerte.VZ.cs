/*
 * Fills the shared approval fields of this partial class with fixed tabulated values for one
 * bonded anchor family, in two variants. setVZ_A covers the threaded-rod variant with
 * ankerDimensionId 1 to 7, and setVZ_IG covers the internal-thread variant with ids 1 to 6; both
 * also choose their values by ankerFestigkeitId. setVZ_A also branches on
 * Statics.AppStatics.firma. Both methods write the drill type into the main view model as well as
 * into fields, and any id not matched by a switch leaves that field's earlier value in place.
 * getCcrsp later reads values set here, such as av_powPsiC_ucr and av_powPsiC_cr, together with
 * live user input, to compute a distance, and stores av_Asp and av_hsp on the way.
 */
using System.Collections.Generic;


namespace SharedLib.Backend
{
	public partial class Zulassungswerte
	{
		/// <summary>
		/// Writes every value for the selected dimension and strength class, in order: reference
		/// data, drilling and cleaning flags, geometry, washer, characteristic steel resistances
		/// with their factors, bond values and finally the _eq1 set. Later steps copy earlier
		/// results (av_df, av_dnom, the _eq1 values), so the order of the blocks matters.
		/// </summary>
		private void setVZ_A() 
		{ 
			// Only firma 4 gets the first reference set (number, EAD text and the German and
			// English document links); every other value of firma gets the second set.
			if (Statics.AppStatics.firma == 4)
			{
				av_Nummer = "ETA-21-1068";
				av_EAD = "EAD 330499-01-0601 (04/2020)";
				av_NummerUriMKTde = "https://docs-a.example/PDF-Dateien/Druckschriften/Zulassung/ETA_HB-VZ_03-22-DE.pdf";
				av_NummerUriMKTen = "https://docs-a.example/PDF-Dateien/Druckschriften/Zulassung/ETA_HB-VZ_03-22-EN.pdf";
			}
			else
			{
				av_Nummer = "ETA-20/0533";
				av_EAD = "EAD 330499-02-0601 Edition 12/2023";
				av_NummerUriMKTde = "https://docs-b.example/wp-content/uploads/2024/01/zul_eta_vz_de.pdf";
				av_NummerUriMKTen = "https://docs-b.example/wp-content/uploads/2024/01/zul_eta_vz_en.pdf";
			}

			type_ChemicalAnchor = true;

			// Only when the selected drilling method has Id 0 are the drill type and the cleaning
			// flag changed; for any other method av_Autobohrer, Bohrertyp and
			// property_OhneReinigung keep their previous values. The view model's Bohrertyp is set
			// in step with av_Autobohrer.
			if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
			{
				// The largest dimension (id 7) gets drill type 0 with cleaning required; ids 1 to
				// 6 get type 2 and property_OhneReinigung true.
				if (ankerDimensionId == 7)
				{
					av_Autobohrer = 0;
					sharedMainWindow.mainViewModel.Bohrertyp = 0;
					property_OhneReinigung = false;
				}
				else
				{
					av_Autobohrer = 2;
					sharedMainWindow.mainViewModel.Bohrertyp = 2;
					property_OhneReinigung = true;
				}
			}


			property_tieferSetzen = false;
			av_Montage = 1; //drehmoment aufbringen

			property_crackedConcrete = true; //Betonkategorie
			
			property_gapFilling = true;
			// property_seismic follows firma in the same way as the reference set: false for firma
			// 4, true otherwise. This matches the _eq1 block at the end, which runs only when
			// firma is not 4.
			if (Statics.AppStatics.firma == 4)
            {
				property_seismic = false; //seismisch
			}
			else
            {
				property_seismic = true;
			}
			
			property_wassergefuellteBohrloecher = false;
			// Cleaning method 1 applies to ids 6 and 7 only; ids 1 to 5 get method 0.
			if (ankerDimensionId >= 6)
			{
				av_ReingungsMethode = 1;
			}
			else
			{
				av_ReingungsMethode = 0;
			}

			// Geometry per dimension: id 1 is thread 8 with d0 10 up to id 7 with thread 30 and d0
			// 35. For example, id 3 gives thread 12, SW 19, d0 14 and Tinst 40.
			switch (ankerDimensionId)
			{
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
					av_Mutterdurchmesser = 18.9;
					av_d0 = 12; 
					av_Tinst = 20;
					av_tvs = 3;

					break;
				case 3:
					av_MGewinde = 12;
					av_SW = 19;
					av_Mutterhoehe = 10;
					av_Mutterdurchmesser = 21.1;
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
					av_Tinst = 80;
					av_tvs = 2;

					break;
				case 5:
					av_MGewinde = 20;
					av_SW = 30;
					av_Mutterhoehe = 16;
					av_Mutterdurchmesser = 32.95;
					av_d0 = 22;
					av_Tinst = 150;
					av_tvs = 2;

					break;
				case 6:
					av_MGewinde = 24;
					av_SW = 36;
					av_Mutterhoehe = 19;
					av_Mutterdurchmesser = 39.55;
					av_d0 = 28;
					av_Tinst = 200;
					av_tvs = 2;

					break;
				case 7:
					av_MGewinde = 30;
					av_SW = 46;
					av_Mutterhoehe = 24;
					av_Mutterdurchmesser = 50.85;
					av_d0 = 35;
					av_Tinst = 300;
					av_tvs = 2;

					break;

			}
			// The washer key depends on the user's GapFilled choice: "VS" when set, "DIN_125"
			// otherwise.
			if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
			{
				getUScheibe("VS");
			}
			else
			{
				getUScheibe("DIN_125");
			}
			
			// Called only after av_MGewinde has been set for the current dimension by the switch
			// above.
			get_As_Gewinde();
			av_Fi = 1; //Effektivität der Montage - Setzung
			switch (ankerDimensionId)
			{
				case 1:
					av_df_vm = 9;
					break;
				case 2:
					av_df_vm = 12;
					break;
				case 3:
					av_df_vm = 14;
					break;
				case 4:
					av_df_vm = 18;
					break;
				case 5:
					av_df_vm = 22;
					break;
				case 6:
					av_df_vm = 26;
					break;
				case 7:
					av_df_vm = 33;
					break;
			}
			// av_df always equals av_df_vm here. Both dA values are the thread size, so for id 4
			// av_dA_Anbauteil and av_dA_Bohrloch are both 16.
			av_df = av_df_vm;
			av_dA_Anbauteil = av_MGewinde;
			av_dA_Bohrloch = av_MGewinde;

			// av_hef and av_h0 are the same value for each dimension, and av_hefMin is then set to
			// that value too, so this variant allows no range between a minimum and a maximum.
			switch (ankerDimensionId)
			{
				case 1:
					av_hef = 80;
					av_h0 = 80;
					break;
				case 2:
					av_hef = 90;
					av_h0 = 90;
					break;
				case 3:
					av_hef = 110;
					av_h0 = 110;
					break;
				case 4:
					av_hef = 125;
					av_h0 = 125;
					break;
				case 5:
					av_hef = 170;
					av_h0 = 170;
					break;
				case 6:
					av_hef = 210;
					av_h0 = 210;
					break;
				case 7:
					av_hef = 270;
					av_h0 = 270;
					break;
			}

			av_hefMin = av_hef;
			switch (ankerDimensionId)
			{
				case 1:
					av_smin = 40;
					av_cmin = 40;
					av_hmin_std = 110;
					break;
				case 2:
					av_smin = 50;
					av_cmin = 45;
					av_hmin_std = 120;
					break;
				case 3:
					av_smin = 60;
					av_cmin = 45;
					av_hmin_std = 140;
					break;
				case 4:
					av_smin = 75;
					av_cmin = 50;
					av_hmin_std = 160;
					break;
				case 5:
					av_smin = 90;
					av_cmin = 55;
					av_hmin_std = 220;
					break;
				case 6:
					av_smin = 115;
					av_cmin = 60;
					av_hmin_std = 270;
					break;
				case 7:
					av_smin = 140;
					av_cmin = 80;
					av_hmin_std = 340;
					break;
			}
			av_hmin = av_hmin_std;

			// Default partial factors. Some strength classes below replace them, so these values
			// must be set before the strength switch.
			av_gammaMsN = 1.5;
			av_gammaMsV = 1.25;
			av_gammaMsM = 1.25;

			// Class 880 and class 80 share the same values for ids 1 to 6. Class 80 has no entry
			// for id 7, and class 50 fills values only for id 7; unmatched combinations keep the
			// previous NRks, V0Rks and M0Rks.
			switch (ankerFestigkeitId)
			{
				case 580:
					switch (ankerDimensionId)
					{
						case 1:
							av_NRks = 18;
							av_V0Rks = 11;
							av_M0Rks = 19;
							break;
						case 2:
							av_NRks = 29;
							av_V0Rks = 17;
							av_M0Rks = 37;
							break;
						case 3:
							av_NRks = 42;
							av_V0Rks = 25;
							av_M0Rks = 65;
							break;
						case 4:
							av_NRks = 79;
							av_V0Rks = 47;
							av_M0Rks = 166;
							break;
						case 5:
							av_NRks = 123;
							av_V0Rks = 73;
							av_M0Rks = 325;
							break;
						case 6:
							av_NRks = 176;
							av_V0Rks = 106;
							av_M0Rks = 561;
							break;
						case 7:
							av_NRks = 280;
							av_V0Rks = 168;
							av_M0Rks = 1124;
							break;
					}
					break;
				case 880:
					switch (ankerDimensionId)
					{
						case 1:
							av_NRks = 29;
							av_V0Rks = 15;
							av_M0Rks = 30;
							break;
						case 2:
							av_NRks = 46;
							av_V0Rks = 23;
							av_M0Rks = 60;
							break;
						case 3:
							av_NRks = 67;
							av_V0Rks = 34;
							av_M0Rks = 105;
							break;
						case 4:
							av_NRks = 126;
							av_V0Rks = 63;
							av_M0Rks = 266;
							break;
						case 5:
							av_NRks = 196;
							av_V0Rks = 98;
							av_M0Rks = 519;
							break;
						case 6:
							av_NRks = 282;
							av_V0Rks = 141;
							av_M0Rks = 898;
							break;
						case 7:
							av_NRks = 448;
							av_V0Rks = 224;
							av_M0Rks = 1799;
							break;
					}
					break;
				case 50:
					if (ankerDimensionId == 7)
					{
						av_NRks = 281;
						av_V0Rks = 140;
						av_M0Rks = 1124;

						av_gammaMsN = 2.86;
						av_gammaMsV = 2.38;
						av_gammaMsM = 2.38;
					}
					break;
				case 70:
					switch (ankerDimensionId)
					{
						case 1:
							av_NRks = 26;
							av_V0Rks = 13;
							av_M0Rks = 26;
							break;
						case 2:
							av_NRks = 41;
							av_V0Rks = 20;
							av_M0Rks = 52;
							break;
						case 3:
							av_NRks = 59;
							av_V0Rks = 30;
							av_M0Rks = 92;
							break;
						case 4:
							av_NRks = 110;
							av_V0Rks = 55;
							av_M0Rks = 233;
							break;
						case 5:
							av_NRks = 172;
							av_V0Rks = 86;
							av_M0Rks = 454;
							break;
						case 6:
							av_NRks = 247;
							av_V0Rks = 123;
							av_M0Rks = 785;
							break;
						case 7:
							av_NRks = 392;
							av_V0Rks = 196;
							av_M0Rks = 1574;
							break;
					}
					// The raised factors for class 70, and likewise for class 80 below, apply only
					// when firma is 4; other firms keep 1.5, 1.25 and 1.25.
					if (Statics.AppStatics.firma == 4)
					{
						av_gammaMsN = 1.87;
						av_gammaMsV = 1.56;
						av_gammaMsM = 1.56;
					}
					
					break;
				case 80:
					switch (ankerDimensionId)
					{
						case 1:
							av_NRks = 29;
							av_V0Rks = 15;
							av_M0Rks = 30;
							break;
						case 2:
							av_NRks = 46;
							av_V0Rks = 23;
							av_M0Rks = 60;
							break;
						case 3:
							av_NRks = 67;
							av_V0Rks = 34;
							av_M0Rks = 105;
							break;
						case 4:
							av_NRks = 126;
							av_V0Rks = 63;
							av_M0Rks = 266;
							break;
						case 5:
							av_NRks = 196;
							av_V0Rks = 98;
							av_M0Rks = 519;
							break;
						case 6:
							av_NRks = 282;
							av_V0Rks = 141;
							av_M0Rks = 898;
							break;
					}
					if (Statics.AppStatics.firma == 4)
					{
						av_gammaMsN = 1.6;
						av_gammaMsV = 1.33;
						av_gammaMsM = 1.33;
					}
					break;

			}
			av_k8 = 2;
			// av_dnom is the thread size in this variant, whereas setVZ_IG uses av_dA_Bohrloch.
			// av_lf is read through the Av_hef member rather than the av_hef field.
			av_dnom = av_MGewinde;
			av_lf = Av_hef;
			av_gammaInstN = 1; 
			// Two-element lists. The tau and psi lists that follow also hold two entries each,
			// parallel to these.
			av_LTemp = new List<double>() { 24, 50 }; 
			av_KTemp = new List<double>() { 40, 80 };

			// firma 4 raises av_gammaInstN from 1 to 1.2 and fills bond values only for ids 1 to
			// 5; for ids 6 and 7 av_tauRkucr and av_tauRkcr keep whatever lists they held before.
			if (Statics.AppStatics.firma == 4)
			{
				av_gammaInstN = 1.2;
				switch (ankerDimensionId)
				{
					case 1:
						av_tauRkucr = new List<double>() { 10, 8.5 };
						av_tauRkcr = new List<double>() { 5, 4.5 };
						break;
					case 2:
						av_tauRkucr = new List<double>() { 13, 11 };
						av_tauRkcr = new List<double>() { 5.5, 5.5 };
						break;
					case 3:
						av_tauRkucr = new List<double>() { 13, 11 };
						av_tauRkcr = new List<double>() { 7, 6 };
						break;
					case 4:
						av_tauRkucr = new List<double>() { 13, 11 };
						av_tauRkcr = new List<double>() { 7.5, 6 };
						break;
					case 5:
						av_tauRkucr = new List<double>() { 13, 11 };
						av_tauRkcr = new List<double>() { 7.5, 6 };
						break;
				}
			}
			else
            {
				switch (ankerDimensionId)
				{
					case 1:
						av_tauRkucr = new List<double>() { 8.7, 7.3 };
						av_tauRkcr = new List<double>() { 4.4, 3.7 };
						break;
					case 2:
						av_tauRkucr = new List<double>() { 11.4, 9.7 };
						av_tauRkcr = new List<double>() { 5.6, 4.7 };
						break;
					case 3:
						av_tauRkucr = new List<double>() { 11.4, 9.7 };
						av_tauRkcr = new List<double>() { 5.9, 5 };
						break;
					case 4:
						av_tauRkucr = new List<double>() { 11.4, 9.7 };
						av_tauRkcr = new List<double>() { 6.2, 5.2 };
						break;
					case 5:
						av_tauRkucr = new List<double>() { 11.4, 9.7 };
						av_tauRkcr = new List<double>() { 6.2, 5.2 };
						break;
					case 6:
						av_tauRkucr = new List<double>() { 11.3, 9.5 };
						av_tauRkcr = new List<double>() { 6.4, 5.4 };
						break;
					case 7:
						av_tauRkucr = new List<double>() { 11.6, 9.8 };
						av_tauRkcr = new List<double>() { 6.7, 5.6 };
						break;
				}
			}
			av_psi0sus = new List<double>() { 0.64, 0.63 }; 
			av_powPsiC_ucr = 0.17;
			av_powPsiC_cr = 0.14;
			
			// Runs exactly when property_seismic was set true above. The _eq1 copies are taken
			// after the strength switch and the firma override, so they carry the final NRks,
			// gammaMsN and gammaInstN.
			if (Statics.AppStatics.firma != 4)
			{
				property_steelC1 = true;
				property_diameterC1 = true;
				// Id 7 in class 580 or class 50 clears both C1 flags. For example, class 880 at id
				// 7 keeps both flags true.
				if (ankerDimensionId == 7)
				{
					if (ankerFestigkeitId == 580 || ankerFestigkeitId == 50)
					{
						property_diameterC1 = false;
						property_steelC1 = false;
					}
				}
				av_NRks_eq1 = av_NRks;
				av_gammaMsN_eq1 = av_gammaMsN;
				av_gammaInst_eq1 = av_gammaInstN;

				switch (ankerDimensionId)
				{
					case 1:
						av_tauRkC1 = new List<double>() { 4, 3.3 };
						break;
					case 2:
						av_tauRkC1 = new List<double>() { 4.8, 4 };
						break;
					case 3:
						av_tauRkC1 = new List<double>() { 5.4, 4.6 };
						break;
					case 4:
						av_tauRkC1 = new List<double>() { 5.1, 4.3 };
						break;
					case 5:
						av_tauRkC1 = new List<double>() { 6.2, 5.2 };
						break;
					case 6:
						av_tauRkC1 = new List<double>() { 5.9, 5 };
						break;
					case 7:
						av_tauRkC1 = new List<double>() { 5.8, 4.8 };
						break;
				}

				av_gammaMsV_eq1 = av_gammaMsV;
				// The av_VRks_eq1 values are chosen by strength class, then by dimension. Class 50
				// has no case, and classes 580 and 80 cover ids 1 to 6 only, so those combinations
				// keep the previous value.
				switch (ankerFestigkeitId)
				{
					case 580:
						switch (ankerDimensionId)
						{
							case 1:
								av_VRks_eq1 = 9;
								break;
							case 2:
								av_VRks_eq1 = 14.3;
								break;
							case 3:
								av_VRks_eq1 = 20.7;
								break;
							case 4:
								av_VRks_eq1 = 36.3;
								break;
							case 5:
								av_VRks_eq1 = 56.2;
								break;
							case 6:
								av_VRks_eq1 = 81.5;
								break;

						}
						break;
					case 880:
						switch (ankerDimensionId)
						{
							case 1:
								av_VRks_eq1 = 12;
								break;
							case 2:
								av_VRks_eq1 = 19;
								break;
							case 3:
								av_VRks_eq1 = 27.7;
								break;
							case 4:
								av_VRks_eq1 = 48.4;
								break;
							case 5:
								av_VRks_eq1 = 75.5;
								break;
							case 6:
								av_VRks_eq1 = 109.3;
								break;
							case 7:
								av_VRks_eq1 = 177.6;
								break;
						}
						break;
					case 70:
						switch (ankerDimensionId)
						{
							case 1:
								av_VRks_eq1 = 10.5;
								break;
							case 2:
								av_VRks_eq1 = 16.6;
								break;
							case 3:
								av_VRks_eq1 = 24.2;
								break;
							case 4:
								av_VRks_eq1 = 42.3;
								break;
							case 5:
								av_VRks_eq1 = 66;
								break;
							case 6:
								av_VRks_eq1 = 94.7;
								break;
							case 7:
								av_VRks_eq1 = 154.9;
								break;
						}
						break;
					case 80:
						switch (ankerDimensionId)
						{
							case 1:
								av_VRks_eq1 = 12;
								break;
							case 2:
								av_VRks_eq1 = 19;
								break;
							case 3:
								av_VRks_eq1 = 27.7;
								break;
							case 4:
								av_VRks_eq1 = 48.4;
								break;
							case 5:
								av_VRks_eq1 = 75.5;
								break;
							case 6:
								av_VRks_eq1 = 108.7;
								break;
						}
						break;
				}
			}
		}

		/// <summary>
		/// The internal-thread counterpart of setVZ_A, with a single reference set and no firma
		/// branch. Its depth, spacing, edge, thickness and bond tables equal setVZ_A's at the id
		/// one higher. For example, id 1 here gives hef 90, smin 50, cmin 45 and hmin 120, as id 2
		/// does there.
		/// </summary>
		private void setVZ_IG()
		{
			av_Nummer = "ETA-20/0533";
			av_EAD = "EAD 330499-02-0601 Edition 12/2023";
			av_NummerUriMKTde = "https://docs-b.example/wp-content/uploads/2024/01/zul_eta_vz_de.pdf";
			av_NummerUriMKTen = "https://docs-b.example/wp-content/uploads/2024/01/zul_eta_vz_en.pdf";
			type_ChemicalAnchor = true;

			if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBohrverfahren.Id == 0)
			{
				// Here the largest size is id 6, and it alone gets drill type 0 with cleaning
				// required.
				if (ankerDimensionId == 6)
				{
					av_Autobohrer = 0;
					sharedMainWindow.mainViewModel.Bohrertyp = 0;
					property_OhneReinigung = false;
				}
				else
				{
					av_Autobohrer = 2;
					sharedMainWindow.mainViewModel.Bohrertyp = 2;
					property_OhneReinigung = true;
				}
			}
			property_tieferSetzen = false;
			av_Montage = 1; //drehmoment aufbringen
			property_Innengewinde = true;
			property_crackedConcrete = true; //Betonkategorie
			property_gapFilling = true;
			// Gap filling is switched off for the smallest size only.
			if (ankerDimensionId == 1)
			{
				property_gapFilling = false;
			}
			property_wassergefuellteBohrloecher = false;
			// Cleaning method 1 starts at id 5 here, one id lower than in setVZ_A, in line with
			// the shifted sizes.
			if (ankerDimensionId >= 5)
			{
				av_ReingungsMethode = 1;
			}
			else
			{
				av_ReingungsMethode = 0;
			}

			// Id 1 sets no av_tvs, so for that size av_tvs keeps the value it held before. av_Lig
			// equals the thread size for every id.
			switch (ankerDimensionId)
			{
				case 1:
					av_MGewinde = 6;
					av_SW = 10;
					av_Mutterhoehe = 5;
					av_Mutterdurchmesser = 11;
					av_d0 = 12;
					av_Tinst = 10;
					av_Lig = 8;
					break;
				case 2:
					av_MGewinde = 8;
					av_SW = 13;
					av_Mutterhoehe = 6.5;
					av_Mutterdurchmesser = 14.38;
					av_d0 = 14;
					av_Tinst = 10;
					av_Lig = 8;
					av_tvs = 3.4;
					break;
				case 3:
					av_MGewinde = 10;
					av_SW = 17;
					av_Mutterhoehe = 8;
					av_Mutterdurchmesser = 18.9;
					av_d0 = 18;
					av_Tinst = 20;
					av_Lig = 10;
					av_tvs = 3;
					break;
				case 4:
					av_MGewinde = 12;
					av_SW = 19;
					av_Mutterhoehe = 10;
					av_Mutterdurchmesser = 21.1;
					av_d0 = 22;
					av_Tinst = 40;
					av_Lig = 12;
					av_tvs = 2.5;
					break;
				case 5:
					av_MGewinde = 16;
					av_SW = 24;
					av_Mutterhoehe = 12;
					av_Mutterdurchmesser = 26.75;
					av_d0 = 28;
					av_Tinst = 60;
					av_Lig = 16;
					av_tvs = 2;
					break;
				case 6:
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

			if (sharedMainWindow.mainViewModel.InputViewModel.GapFilled)
			{
				getUScheibe("VS");
			}
			else
			{
				getUScheibe("DIN_125");
			}
			get_As_Gewinde();
			av_Fi = 1; //Effektivität der Montage - Setzung
			// Unlike setVZ_A, av_dA_Bohrloch comes from this table rather than from the thread
			// size. For example, id 3 gives av_df 12 and av_dA_Bohrloch 16 for an M10 thread.
			switch (ankerDimensionId)
			{
				case 1:
					av_df_vm = 7;
					av_dA_Bohrloch = 10;
					break;
				case 2:
					av_df_vm = 9;
					av_dA_Bohrloch = 12;
					break;
				case 3:
					av_df_vm = 12;
					av_dA_Bohrloch = 16;
					break;
				case 4:
					av_df_vm = 14;
					av_dA_Bohrloch = 20;
					break;
				case 5:
					av_df_vm = 18;
					av_dA_Bohrloch = 24;
					break;
				case 6:
					av_df_vm = 22;
					av_dA_Bohrloch = 30;
					break;
			}
			av_df = av_df_vm;
			av_dA_Anbauteil = av_MGewinde;

			switch (ankerDimensionId)
			{
				case 1:
					av_hef = 90;
					av_h0 = 90;
					break;
				case 2:
					av_hef = 110;
					av_h0 = 110;
					break;
				case 3:
					av_hef = 125;
					av_h0 = 125;
					break;
				case 4:
					av_hef = 170;
					av_h0 = 170;
					break;
				case 5:
					av_hef = 210;
					av_h0 = 210;
					break;
				case 6:
					av_hef = 270;
					av_h0 = 270;
					break;
			}

			av_hefMin = av_hef;
			switch (ankerDimensionId)
			{
				case 1:
					av_smin = 50;
					av_cmin = 45;
					av_hmin_std = 120;
					break;
				case 2:
					av_smin = 60;
					av_cmin = 45;
					av_hmin_std = 140;
					break;
				case 3:
					av_smin = 75;
					av_cmin = 50;
					av_hmin_std = 160;
					break;
				case 4:
					av_smin = 90;
					av_cmin = 55;
					av_hmin_std = 220;
					break;
				case 5:
					av_smin = 115;
					av_cmin = 60;
					av_hmin_std = 270;
					break;
				case 6:
					av_smin = 140;
					av_cmin = 80;
					av_hmin_std = 340;
					break;
			}
			av_hmin = av_hmin_std;

			av_gammaMsN = 1.5;
			av_gammaMsV = 1.25;
			av_gammaMsM = 1.25;

			// Class 50 and class 70 set their own factors unconditionally here. Class 50 fills
			// resistances only for id 6, and class 70 only for ids 1 to 5; other combinations keep
			// the previous values.
			switch (ankerFestigkeitId)
			{
				case 580:
					switch (ankerDimensionId)
					{
						case 1:
							av_NRks = 10;
							av_V0Rks = 6;
							av_M0Rks = 8;
							break;
						case 2:
							av_NRks = 17;
							av_V0Rks = 10;
							av_M0Rks = 19;
							break;
						case 3:
							av_NRks = 29;
							av_V0Rks = 17;
							av_M0Rks = 37;
							break;
						case 4:
							av_NRks = 42;
							av_V0Rks = 25;
							av_M0Rks = 66;
							break;
						case 5:
							av_NRks = 76;
							av_V0Rks = 45;
							av_M0Rks = 167;
							break;
						case 6:
							av_NRks = 123;
							av_V0Rks = 74;
							av_M0Rks = 325;
							break;
					}
					break;
				case 880:
					switch (ankerDimensionId)
					{
						case 1:
							av_NRks = 16;
							av_V0Rks = 8;
							av_M0Rks = 12;
							break;
						case 2:
							av_NRks = 27;
							av_V0Rks = 14;
							av_M0Rks = 30;
							break;
						case 3:
							av_NRks = 46;
							av_V0Rks = 23;
							av_M0Rks = 60;
							break;
						case 4:
							av_NRks = 67;
							av_V0Rks = 34;
							av_M0Rks = 105;
							break;
						case 5:
							av_NRks = 121;
							av_V0Rks = 60;
							av_M0Rks = 267;
							break;
						case 6:
							av_NRks = 196;
							av_V0Rks = 98;
							av_M0Rks = 519;
							break;
					}
					break;
				case 50:
					av_gammaMsN = 2.86;
					av_gammaMsV = 2.38;
					// As in the external thread variant, the bending factor for class 50 is 2.38.
					av_gammaMsM = 2.38;
					if (ankerDimensionId == 6)
					{
						av_NRks = 124;
						av_V0Rks = 62;
						av_M0Rks = 456;
					}
					break;
				case 70:
					av_gammaMsN = 1.87;
					av_gammaMsV = 1.56;
					av_gammaMsM = 1.56;
					switch (ankerDimensionId)
					{
						case 1:
							av_NRks = 14;
							av_V0Rks = 7;
							av_M0Rks = 11;
							break;
						case 2:
							av_NRks = 26;
							av_V0Rks = 13;
							av_M0Rks = 26;
							break;
						case 3:
							av_NRks = 41;
							av_V0Rks = 20;
							av_M0Rks = 53;
							break;
						case 4:
							av_NRks = 59;
							av_V0Rks = 30;
							av_M0Rks = 92;
							break;
						case 5:
							av_NRks = 110;
							av_V0Rks = 55;
							av_M0Rks = 234;
							break;
					}
					break;
			}
			av_k8 = 2;

			// Here av_dnom takes the table value av_dA_Bohrloch, so id 4 gives 20 rather than the
			// thread size 12.
			av_dnom = av_dA_Bohrloch;
			av_lf = Av_hef;
			av_gammaInstN = 1; 
			av_LTemp = new List<double>() { 24, 50 };
			av_KTemp = new List<double>() { 40, 80 };

			// There is no firma branch, so av_gammaInstN stays 1 and only these bond tables are
			// used.
			switch (ankerDimensionId)
			{
				case 1:
					av_tauRkucr = new List<double>() { 11.4, 9.7 };
					av_tauRkcr = new List<double>() { 5.6, 4.7 };
					break;
				case 2:
					av_tauRkucr = new List<double>() { 11.4, 9.7 };
					av_tauRkcr = new List<double>() { 5.9, 5 };
					break;
				case 3:
					av_tauRkucr = new List<double>() { 11.4, 9.7 };
					av_tauRkcr = new List<double>() { 6.2, 5.2 };
					break;
				case 4:
					av_tauRkucr = new List<double>() { 11.4, 9.7 };
					av_tauRkcr = new List<double>() { 6.2, 5.2 };
					break;
				case 5:
					av_tauRkucr = new List<double>() { 11.3, 9.5 };
					av_tauRkcr = new List<double>() { 6.4, 5.4 };
					break;
				case 6:
					av_tauRkucr = new List<double>() { 11.6, 9.8 };
					av_tauRkcr = new List<double>() { 6.7, 5.6 };
					break;
			}
			av_psi0sus = new List<double>() { 0.64, 0.63 }; 
			av_powPsiC_ucr = 0.17;
			av_powPsiC_cr = 0.14;
		}

		/// <summary>
		/// Returns 0 unless ankerListeId is 21000, 22000 or 23000. Otherwise it derives NRkp from
		/// the user's Fck, SelectedHef and temperature range, turns NRkp into av_Asp with a linear
		/// formula per list, dimension and material, bounds av_hsp by hBauteil, and returns the
		/// rounded result. av_Asp and av_hsp remain set on the instance afterwards.
		/// </summary>
		public double getCcrsp(double hBauteil, double randc)
		{
			double ret = 0;
			if (ankerListeId == 21000 ||ankerListeId == 22000 || ankerListeId == 23000)
			{
				// Fck is capped at 50 only for psiC, while the square-root term below uses the
				// uncapped Fck. For example, with fck 30 and exponent 0.17, psiC = 1.5^0.17, which
				// is about 1.071.
				double fck = System.Math.Min(50, sharedMainWindow.mainViewModel.InputViewModel.Fck);
				double psiC = System.Math.Pow(fck / 20.0, av_powPsiC_ucr);
				// NRkp is the smaller of the kucrN formula (sqrt(Fck) times SelectedHef^1.5,
				// divided by 1000) and the tabulated value for the selected temperature index
				// times psiC. The temperature index must be a valid position in av_NRkp_ucr.
				double NRkp = System.Math.Min(av_kucrN * System.Math.Sqrt(sharedMainWindow.mainViewModel.InputViewModel.Fck) * System.Math.Pow(sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef, 1.5) / 1000, av_NRkp_ucr[sharedMainWindow.mainViewModel.SelectedTempBereich] * psiC);
				// When SelectedBetonZustand has Id 0, both psiC and NRkp are recomputed with the
				// _cr exponent, factor and table, replacing the values just computed.
				if (sharedMainWindow.mainViewModel.InputViewModel.SelectedBetonZustand.Id == 0)
				{
					psiC = System.Math.Pow(fck / 20.0, av_powPsiC_cr);
					NRkp = System.Math.Min(av_kcrN * System.Math.Sqrt(sharedMainWindow.mainViewModel.InputViewModel.Fck) * System.Math.Pow(sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef, 1.5) / 1000, av_NRkp_cr[sharedMainWindow.mainViewModel.SelectedTempBereich] * psiC);
				}
				// List 23000 shares one formula between each pair of ids (1 and 2, 3 and 4, and so
				// on, up to 7 and 8). The other two lists pick formulas by material, using ids
				// below 500 against the rest. An id with no case leaves av_Asp at its previous
				// value.
				if (ankerListeId == 23000)
				{
					switch (ankerDimensionId)
					{
						case 1:
						case 2:
							av_Asp = (NRkp + 4.177) / 0.000862;
							break;
						case 3:
						case 4:
							av_Asp = (NRkp + 7.235) / 0.000967;
							break;
						case 5:
						case 6:
							av_Asp = (NRkp + 7.847) / 0.000951;
							break;
						case 7:
						case 8:
							av_Asp = (NRkp + 11.415) / 0.000742;
							break;
					}
				}
				else
				{
					if(ankerMaterialId < 500)
					{
						switch (ankerDimensionId)
						{
							case 1:
								av_Asp = (NRkp - 2.573) / 0.000436;
								break;
							case 2:
								av_Asp = (NRkp + 2.04) / 0.000693;
								break;
							case 3:
								av_Asp = (NRkp + 3.685) / 0.000692;
								break;
							case 4:
								av_Asp = (NRkp + 3.738) / 0.000875;
								break;
							case 5:
								av_Asp = (NRkp + 2.423) / 0.000453;
								break;
						}
					}
					else
					{
						switch (ankerDimensionId)
						{
							case 1:
								av_Asp = (NRkp + 4.177) / 0.000862;
								break;
							case 2:
								av_Asp = (NRkp + 7.235) / 0.000967;
								break;
							case 3:
								av_Asp = (NRkp + 7.847) / 0.000951;
								break;
							case 4:
								av_Asp = (NRkp + 11.415) / 0.000742;
								break;
							case 5:
								av_Asp = (NRkp + 2.423) / 0.000453;
								break;

						}
					}						
				}
				
				// av_hsp is the smaller of hBauteil and SelectedHef + 1.5·randc·√2. For example,
				// SelectedHef 100, randc 50 and hBauteil 200 give min(200, about 206.07), which is
				// 200.
				av_hsp = System.Math.Min(hBauteil, sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef + 1.5 * randc * System.Math.Sqrt(2));
				//cmax ist geplanter Wert, wichtig ist aber der Wert randc (gesetzter Wert bzw. über ks bestimmter Wert)
				ret = System.Math.Round(System.Math.Max(System.Math.Min((av_Asp + 0.8 * System.Math.Pow(av_hsp - sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef, 2)) / (3.41 * av_hsp - 0.59 * sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef), av_Asp / (av_hsp * System.Math.Pow(8, 0.5))), 1.5 * sharedMainWindow.mainViewModel.SelectedAnchor.SelectedHef), 4);
			}
			return ret;
		}


	}
}
