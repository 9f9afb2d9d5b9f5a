namespace App.Resources {
  using System.Runtime.InteropServices;
  using System.Text;

  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  internal class StringTable {
    internal static byte[] EncodedBytes;

    internal static string[] CachedStrings;


    private static string Decode(int id, int offset, int length) {
      var value = Encoding.UTF8.GetString(EncodedBytes, offset, length);

      return CachedStrings[id] = value;
    }

    public static string GetString0() => CachedStrings[0] ?? Decode(0, 0, 0);

    public static string GetString1() => CachedStrings[1] ?? Decode(1, 0, 1);

    public static string GetString2() => CachedStrings[2] ?? Decode(2, 1, 33);

    public static string GetString3() => CachedStrings[3] ?? Decode(3, 34, 1);

    public static string GetString4() => CachedStrings[4] ?? Decode(4, 35, 1);

    public static string GetString5() => CachedStrings[5] ?? Decode(5, 36, 6);

    public static string GetString6() => CachedStrings[6] ?? Decode(6, 42, 1);

    public static string GetString7() => CachedStrings[7] ?? Decode(7, 43, 1);

    public static string GetString8() => CachedStrings[8] ?? Decode(8, 44, 2);

    public static string GetString9() => CachedStrings[9] ?? Decode(9, 46, 1);

    public static string GetString10() => CachedStrings[10] ?? Decode(10, 47, 1);

    public static string GetString11() => CachedStrings[11] ?? Decode(11, 48, 11);

    public static string GetString12() => CachedStrings[12] ?? Decode(12, 59, 12);

    public static string GetString13() => CachedStrings[13] ?? Decode(13, 71, 20);

    public static string GetString14() => CachedStrings[14] ?? Decode(14, 91, 18);

    public static string GetString15() => CachedStrings[15] ?? Decode(15, 109, 12);

    public static string GetString16() => CachedStrings[16] ?? Decode(16, 121, 14);

    public static string GetString17() => CachedStrings[17] ?? Decode(17, 135, 9);

    public static string GetString18() => CachedStrings[18] ?? Decode(18, 144, 8);

    public static string GetString19() => CachedStrings[19] ?? Decode(19, 152, 14);

    public static string GetString20() => CachedStrings[20] ?? Decode(20, 166, 9);

    public static string GetString21() => CachedStrings[21] ?? Decode(21, 175, 22);

    public static string GetString22() => CachedStrings[22] ?? Decode(22, 197, 6);

    public static string GetString23() => CachedStrings[23] ?? Decode(23, 203, 6);

    public static string GetString24() => CachedStrings[24] ?? Decode(24, 209, 23);

    public static string GetString25() => CachedStrings[25] ?? Decode(25, 232, 4);

    public static string GetString26() => CachedStrings[26] ?? Decode(26, 236, 10);

    public static string GetString27() => CachedStrings[27] ?? Decode(27, 246, 5);

    public static string GetString28() => CachedStrings[28] ?? Decode(28, 251, 4);

    public static string GetString29() => CachedStrings[29] ?? Decode(29, 255, 12);

    public static string GetString30() => CachedStrings[30] ?? Decode(30, 267, 7);

    public static string GetString31() => CachedStrings[31] ?? Decode(31, 274, 12);

    public static string GetString32() => CachedStrings[32] ?? Decode(32, 286, 1);

    public static string GetString33() => CachedStrings[33] ?? Decode(33, 287, 1);

    public static string GetString34() => CachedStrings[34] ?? Decode(34, 288, 10);

    public static string GetString35() => CachedStrings[35] ?? Decode(35, 298, 7);

    public static string GetString36() => CachedStrings[36] ?? Decode(36, 305, 11);

    public static string GetString37() => CachedStrings[37] ?? Decode(37, 316, 7);

    public static string GetString38() => CachedStrings[38] ?? Decode(38, 323, 1);

    public static string GetString39() => CachedStrings[39] ?? Decode(39, 324, 2);

    public static string GetString40() => CachedStrings[40] ?? Decode(40, 326, 1);

    public static string GetString41() => CachedStrings[41] ?? Decode(41, 327, 2);

    public static string GetString42() => CachedStrings[42] ?? Decode(42, 329, 1);

    public static string GetString43() => CachedStrings[43] ?? Decode(43, 330, 2);

    public static string GetString44() => CachedStrings[44] ?? Decode(44, 332, 1);

    public static string GetString45() => CachedStrings[45] ?? Decode(45, 333, 2);

    public static string GetString46() => CachedStrings[46] ?? Decode(46, 335, 1);

    public static string GetString47() => CachedStrings[47] ?? Decode(47, 336, 2);

    public static string GetString48() => CachedStrings[48] ?? Decode(48, 338, 1);

    public static string GetString49() => CachedStrings[49] ?? Decode(49, 339, 2);

    public static string GetString50() => CachedStrings[50] ?? Decode(50, 341, 1);

    public static string GetString51() => CachedStrings[51] ?? Decode(51, 342, 1);

    public static string GetString52() => CachedStrings[52] ?? Decode(52, 343, 1);

    public static string GetString53() => CachedStrings[53] ?? Decode(53, 344, 1);

    public static string GetString54() => CachedStrings[54] ?? Decode(54, 345, 1);

    public static string GetString55() => CachedStrings[55] ?? Decode(55, 346, 1);

    public static string GetString56() => CachedStrings[56] ?? Decode(56, 347, 11);

    public static string GetString57() => CachedStrings[57] ?? Decode(57, 358, 24);

    public static string GetString58() => CachedStrings[58] ?? Decode(58, 382, 22);

    public static string GetString59() => CachedStrings[59] ?? Decode(59, 404, 30);

    public static string GetString60() => CachedStrings[60] ?? Decode(60, 434, 16);

    public static string GetString61() => CachedStrings[61] ?? Decode(61, 450, 86);

    public static string GetString62() => CachedStrings[62] ?? Decode(62, 536, 15);

    public static string GetString63() => CachedStrings[63] ?? Decode(63, 551, 49);

    public static string GetString64() => CachedStrings[64] ?? Decode(64, 600, 9);

    public static string GetString65() => CachedStrings[65] ?? Decode(65, 609, 14);

    public static string GetString66() => CachedStrings[66] ?? Decode(66, 623, 5);

    public static string GetString67() => CachedStrings[67] ?? Decode(67, 628, 10);

    public static string GetString68() => CachedStrings[68] ?? Decode(68, 638, 12);

    public static string GetString69() => CachedStrings[69] ?? Decode(69, 650, 15);

    public static string GetString70() => CachedStrings[70] ?? Decode(70, 665, 9);

    public static string GetString71() => CachedStrings[71] ?? Decode(71, 674, 11);

    public static string GetString72() => CachedStrings[72] ?? Decode(72, 685, 1);

    public static string GetString73() => CachedStrings[73] ?? Decode(73, 686, 40);

    public static string GetString74() => CachedStrings[74] ?? Decode(74, 726, 16);

    public static string GetString75() => CachedStrings[75] ?? Decode(75, 742, 45);

    public static string GetString76() => CachedStrings[76] ?? Decode(76, 787, 17);

    public static string GetString77() => CachedStrings[77] ?? Decode(77, 804, 46);

    public static string GetString78() => CachedStrings[78] ?? Decode(78, 850, 10);

    public static string GetString79() => CachedStrings[79] ?? Decode(79, 860, 39);

    public static string GetString80() => CachedStrings[80] ?? Decode(80, 899, 5);

    public static string GetString81() => CachedStrings[81] ?? Decode(81, 904, 39);

    public static string GetString82() => CachedStrings[82] ?? Decode(82, 943, 20);

    public static string GetString83() => CachedStrings[83] ?? Decode(83, 963, 25);

    public static string GetString84() => CachedStrings[84] ?? Decode(84, 988, 20);

    public static string GetString85() => CachedStrings[85] ?? Decode(85, 1008, 25);

    public static string GetString86() => CachedStrings[86] ?? Decode(86, 1033, 24);

    public static string GetString87() => CachedStrings[87] ?? Decode(87, 1057, 34);

    public static string GetString88() => CachedStrings[88] ?? Decode(88, 1091, 24);

    public static string GetString89() => CachedStrings[89] ?? Decode(89, 1115, 34);

    public static string GetString90() => CachedStrings[90] ?? Decode(90, 1149, 15);

    public static string GetString91() => CachedStrings[91] ?? Decode(91, 1164, 13);

    public static string GetString92() => CachedStrings[92] ?? Decode(92, 1177, 15);

    public static string GetString93() => CachedStrings[93] ?? Decode(93, 1192, 13);

    public static string GetString94() => CachedStrings[94] ?? Decode(94, 1205, 15);

    public static string GetString95() => CachedStrings[95] ?? Decode(95, 1220, 13);

    public static string GetString96() => CachedStrings[96] ?? Decode(96, 1233, 18);

    public static string GetString97() => CachedStrings[97] ?? Decode(97, 1251, 23);

    public static string GetString98() => CachedStrings[98] ?? Decode(98, 1274, 18);

    public static string GetString99() => CachedStrings[99] ?? Decode(99, 1292, 23);

    public static string GetString100() => CachedStrings[100] ?? Decode(100, 1315, 19);

    public static string GetString101() => CachedStrings[101] ?? Decode(101, 1334, 24);

    public static string GetString102() => CachedStrings[102] ?? Decode(102, 1358, 8);

    public static string GetString103() => CachedStrings[103] ?? Decode(103, 1366, 22);

    public static string GetString104() => CachedStrings[104] ?? Decode(104, 1388, 9);

    public static string GetString105() => CachedStrings[105] ?? Decode(105, 1397, 9);

    public static string GetString106() => CachedStrings[106] ?? Decode(106, 1406, 18);

    public static string GetString107() => CachedStrings[107] ?? Decode(107, 1424, 9);

    public static string GetString108() => CachedStrings[108] ?? Decode(108, 1433, 13);

    public static string GetString109() => CachedStrings[109] ?? Decode(109, 1446, 30);

    public static string GetString110() => CachedStrings[110] ?? Decode(110, 1476, 15);

    public static string GetString111() => CachedStrings[111] ?? Decode(111, 1491, 42);

    public static string GetString112() => CachedStrings[112] ?? Decode(112, 1533, 10);

    public static string GetString113() => CachedStrings[113] ?? Decode(113, 1543, 15);

    public static string GetString114() => CachedStrings[114] ?? Decode(114, 1558, 13);

    public static string GetString115() => CachedStrings[115] ?? Decode(115, 1571, 15);

    public static string GetString116() => CachedStrings[116] ?? Decode(116, 1586, 11);

    public static string GetString117() => CachedStrings[117] ?? Decode(117, 1597, 30);

    public static string GetString118() => CachedStrings[118] ?? Decode(118, 1627, 26);

    public static string GetString119() => CachedStrings[119] ?? Decode(119, 1653, 37);

    public static string GetString120() => CachedStrings[120] ?? Decode(120, 1690, 24);

    public static string GetString121() => CachedStrings[121] ?? Decode(121, 1714, 33);

    public static string GetString122() => CachedStrings[122] ?? Decode(122, 1747, 17);

    public static string GetString123() => CachedStrings[123] ?? Decode(123, 1764, 23);

    public static string GetString124() => CachedStrings[124] ?? Decode(124, 1787, 2);

    public static string GetString125() => CachedStrings[125] ?? Decode(125, 1789, 7);

    public static string GetString126() => CachedStrings[126] ?? Decode(126, 1796, 1);

    public static string GetString127() => CachedStrings[127] ?? Decode(127, 1797, 14);

    public static string GetString128() => CachedStrings[128] ?? Decode(128, 1811, 5);

    public static string GetString129() => CachedStrings[129] ?? Decode(129, 1816, 10);

    public static string GetString130() => CachedStrings[130] ?? Decode(130, 1826, 11);

    public static string GetString131() => CachedStrings[131] ?? Decode(131, 1837, 16);

    public static string GetString132() => CachedStrings[132] ?? Decode(132, 1853, 6);

    public static string GetString133() => CachedStrings[133] ?? Decode(133, 1859, 11);

    public static string GetString134() => CachedStrings[134] ?? Decode(134, 1870, 12);

    public static string GetString135() => CachedStrings[135] ?? Decode(135, 1882, 17);

    public static string GetString136() => CachedStrings[136] ?? Decode(136, 1899, 2);

    public static string GetString137() => CachedStrings[137] ?? Decode(137, 1901, 76);

    public static string GetString138() => CachedStrings[138] ?? Decode(138, 1977, 147);

    public static string GetString139() => CachedStrings[139] ?? Decode(139, 2124, 11);

    public static string GetString140() => CachedStrings[140] ?? Decode(140, 2135, 12);

    public static string GetString141() => CachedStrings[141] ?? Decode(141, 2147, 35);

    public static string GetString142() => CachedStrings[142] ?? Decode(142, 2182, 6);

    public static string GetString143() => CachedStrings[143] ?? Decode(143, 2188, 80);

    public static string GetString144() => CachedStrings[144] ?? Decode(144, 2268, 33);

    public static string GetString145() => CachedStrings[145] ?? Decode(145, 2301, 45);

    public static string GetString146() => CachedStrings[146] ?? Decode(146, 2346, 3);

    public static string GetString147() => CachedStrings[147] ?? Decode(147, 2349, 2);

    public static string GetString148() => CachedStrings[148] ?? Decode(148, 2351, 3);

    public static string GetString149() => CachedStrings[149] ?? Decode(149, 2354, 2);

    public static string GetString150() => CachedStrings[150] ?? Decode(150, 2356, 3);

    public static string GetString151() => CachedStrings[151] ?? Decode(151, 2359, 2);

    public static string GetString152() => CachedStrings[152] ?? Decode(152, 2361, 3);

    public static string GetString153() => CachedStrings[153] ?? Decode(153, 2364, 3);

    public static string GetString154() => CachedStrings[154] ?? Decode(154, 2367, 3);

    public static string GetString155() => CachedStrings[155] ?? Decode(155, 2370, 2);

    public static string GetString156() => CachedStrings[156] ?? Decode(156, 2372, 2);

    public static string GetString157() => CachedStrings[157] ?? Decode(157, 2374, 2);

    public static string GetString158() => CachedStrings[158] ?? Decode(158, 2376, 2);

    public static string GetString159() => CachedStrings[159] ?? Decode(159, 2378, 2);

    public static string GetString160() => CachedStrings[160] ?? Decode(160, 2380, 8);

    public static string GetString161() => CachedStrings[161] ?? Decode(161, 2388, 27);

    public static string GetString162() => CachedStrings[162] ?? Decode(162, 2415, 4);

    public static string GetString163() => CachedStrings[163] ?? Decode(163, 2419, 7);

    public static string GetString164() => CachedStrings[164] ?? Decode(164, 2426, 5);

    public static string GetString165() => CachedStrings[165] ?? Decode(165, 2431, 19);

    public static string GetString166() => CachedStrings[166] ?? Decode(166, 2450, 9);

    public static string GetString167() => CachedStrings[167] ?? Decode(167, 2459, 5);

    public static string GetString168() => CachedStrings[168] ?? Decode(168, 2464, 8);

    public static string GetString169() => CachedStrings[169] ?? Decode(169, 2472, 4);

    public static string GetString170() => CachedStrings[170] ?? Decode(170, 2476, 8);

    public static string GetString171() => CachedStrings[171] ?? Decode(171, 2484, 10);

    public static string GetString172() => CachedStrings[172] ?? Decode(172, 2494, 5);

    public static string GetString173() => CachedStrings[173] ?? Decode(173, 2499, 4);

    public static string GetString174() => CachedStrings[174] ?? Decode(174, 2503, 99);

    public static string GetString175() => CachedStrings[175] ?? Decode(175, 2602, 9);

    public static string GetString176() => CachedStrings[176] ?? Decode(176, 2611, 10);

    public static string GetString177() => CachedStrings[177] ?? Decode(177, 2621, 5);

    public static string GetString178() => CachedStrings[178] ?? Decode(178, 2626, 7);

    public static string GetString179() => CachedStrings[179] ?? Decode(179, 2633, 4);

    public static string GetString180() => CachedStrings[180] ?? Decode(180, 2637, 7);

    public static string GetString181() => CachedStrings[181] ?? Decode(181, 2644, 9);

    public static string GetString182() => CachedStrings[182] ?? Decode(182, 2653, 5);

    public static string GetString183() => CachedStrings[183] ?? Decode(183, 2658, 3);

    public static string GetString184() => CachedStrings[184] ?? Decode(184, 2661, 5);

    public static string GetString185() => CachedStrings[185] ?? Decode(185, 2666, 4);

    public static string GetString186() => CachedStrings[186] ?? Decode(186, 2670, 2);

    public static string GetString187() => CachedStrings[187] ?? Decode(187, 2672, 2);

    public static string GetString188() => CachedStrings[188] ?? Decode(188, 2674, 2);

    public static string GetString189() => CachedStrings[189] ?? Decode(189, 2676, 1);

    public static string GetString190() => CachedStrings[190] ?? Decode(190, 2677, 2);

    public static string GetString191() => CachedStrings[191] ?? Decode(191, 2679, 1);

    public static string GetString192() => CachedStrings[192] ?? Decode(192, 2680, 2);

    public static string GetString193() => CachedStrings[193] ?? Decode(193, 2682, 2);

    public static string GetString194() => CachedStrings[194] ?? Decode(194, 2684, 1);

    public static string GetString195() => CachedStrings[195] ?? Decode(195, 2685, 3);

    public static string GetString196() => CachedStrings[196] ?? Decode(196, 2688, 2);

    public static string GetString197() => CachedStrings[197] ?? Decode(197, 2690, 2);

    public static string GetString198() => CachedStrings[198] ?? Decode(198, 2692, 2);

    public static string GetString199() => CachedStrings[199] ?? Decode(199, 2694, 3);

    public static string GetString200() => CachedStrings[200] ?? Decode(200, 2697, 1);

    public static string GetString201() => CachedStrings[201] ?? Decode(201, 2698, 3);

    public static string GetString202() => CachedStrings[202] ?? Decode(202, 2701, 1);

    public static string GetString203() => CachedStrings[203] ?? Decode(203, 2702, 3);

    public static string GetString204() => CachedStrings[204] ?? Decode(204, 2705, 3);

    public static string GetString205() => CachedStrings[205] ?? Decode(205, 2708, 3);

    public static string GetString206() => CachedStrings[206] ?? Decode(206, 2711, 3);

    public static string GetString207() => CachedStrings[207] ?? Decode(207, 2714, 1);

    public static string GetString208() => CachedStrings[208] ?? Decode(208, 2715, 3);

    public static string GetString209() => CachedStrings[209] ?? Decode(209, 2718, 1);

    public static string GetString210() => CachedStrings[210] ?? Decode(210, 2719, 3);

    public static string GetString211() => CachedStrings[211] ?? Decode(211, 2722, 1);

    public static string GetString212() => CachedStrings[212] ?? Decode(212, 2723, 3);

    public static string GetString213() => CachedStrings[213] ?? Decode(213, 2726, 3);

    public static string GetString214() => CachedStrings[214] ?? Decode(214, 2729, 3);

    public static string GetString215() => CachedStrings[215] ?? Decode(215, 2732, 3);

    public static string GetString216() => CachedStrings[216] ?? Decode(216, 2735, 29);

    public static string GetString217() => CachedStrings[217] ?? Decode(217, 2764, 20);

    public static string GetString218() => CachedStrings[218] ?? Decode(218, 2784, 25);

    public static string GetString219() => CachedStrings[219] ?? Decode(219, 2809, 14);

    public static string GetString220() => CachedStrings[220] ?? Decode(220, 2823, 8);

    public static string GetString221() => CachedStrings[221] ?? Decode(221, 2831, 20);

    public static string GetString222() => CachedStrings[222] ?? Decode(222, 2851, 20);

    public static string GetString223() => CachedStrings[223] ?? Decode(223, 2871, 13);

    public static string GetString224() => CachedStrings[224] ?? Decode(224, 2884, 18);

    public static string GetString225() => CachedStrings[225] ?? Decode(225, 2902, 12);

    public static string GetString226() => CachedStrings[226] ?? Decode(226, 2914, 16);

    public static string GetString227() => CachedStrings[227] ?? Decode(227, 2930, 20);

    public static string GetString228() => CachedStrings[228] ?? Decode(228, 2950, 14);

    public static string GetString229() => CachedStrings[229] ?? Decode(229, 2964, 12);

    public static string GetString230() => CachedStrings[230] ?? Decode(230, 2976, 3);

    public static string GetString231() => CachedStrings[231] ?? Decode(231, 2979, 13);

    public static string GetString232() => CachedStrings[232] ?? Decode(232, 2992, 7);

    public static string GetString233() => CachedStrings[233] ?? Decode(233, 2999, 17);

    public static string GetString234() => CachedStrings[234] ?? Decode(234, 3016, 16);

    public static string GetString235() => CachedStrings[235] ?? Decode(235, 3032, 21);

    public static string GetString236() => CachedStrings[236] ?? Decode(236, 3053, 2);

    public static string GetString237() => CachedStrings[237] ?? Decode(237, 3055, 10);

    public static string GetString238() => CachedStrings[238] ?? Decode(238, 3065, 1);

    public static string GetString239() => CachedStrings[239] ?? Decode(239, 3066, 11);

    public static string GetString240() => CachedStrings[240] ?? Decode(240, 3077, 1);

    public static string GetString241() => CachedStrings[241] ?? Decode(241, 3078, 8);

    public static string GetString242() => CachedStrings[242] ?? Decode(242, 3086, 15);

    public static string GetString243() => CachedStrings[243] ?? Decode(243, 3101, 1);

    public static string GetString244() => CachedStrings[244] ?? Decode(244, 3102, 2);

    public static string GetString245() => CachedStrings[245] ?? Decode(245, 3104, 16);

    public static string GetString246() => CachedStrings[246] ?? Decode(246, 3120, 1);

    public static string GetString247() => CachedStrings[247] ?? Decode(247, 3121, 11);

    public static string GetString248() => CachedStrings[248] ?? Decode(248, 3132, 1);

    public static string GetString249() => CachedStrings[249] ?? Decode(249, 3133, 10);

    public static string GetString250() => CachedStrings[250] ?? Decode(250, 3143, 16);

    public static string GetString251() => CachedStrings[251] ?? Decode(251, 3159, 9);

    public static string GetString252() => CachedStrings[252] ?? Decode(252, 3168, 6);

    public static string GetString253() => CachedStrings[253] ?? Decode(253, 3174, 12);

    public static string GetString254() => CachedStrings[254] ?? Decode(254, 3186, 5);

    public static string GetString255() => CachedStrings[255] ?? Decode(255, 3191, 11);

    public static string GetString256() => CachedStrings[256] ?? Decode(256, 3202, 10);

    public static string GetString257() => CachedStrings[257] ?? Decode(257, 3212, 16);

    public static string GetString258() => CachedStrings[258] ?? Decode(258, 3228, 13);

    public static string GetString259() => CachedStrings[259] ?? Decode(259, 3241, 13);

    public static string GetString260() => CachedStrings[260] ?? Decode(260, 3254, 14);

    public static string GetString261() => CachedStrings[261] ?? Decode(261, 3268, 20);

    public static string GetString262() => CachedStrings[262] ?? Decode(262, 3288, 1);

    public static string GetString263() => CachedStrings[263] ?? Decode(263, 3289, 3);

    public static string GetString264() => CachedStrings[264] ?? Decode(264, 3292, 5);

    public static string GetString265() => CachedStrings[265] ?? Decode(265, 3297, 3);

    public static string GetString266() => CachedStrings[266] ?? Decode(266, 3300, 6);

    public static string GetString267() => CachedStrings[267] ?? Decode(267, 3306, 12);

    public static string GetString268() => CachedStrings[268] ?? Decode(268, 3318, 11);

    public static string GetString269() => CachedStrings[269] ?? Decode(269, 3329, 2);

    public static string GetString270() => CachedStrings[270] ?? Decode(270, 3331, 22);

    public static string GetString271() => CachedStrings[271] ?? Decode(271, 3353, 15);

    public static string GetString272() => CachedStrings[272] ?? Decode(272, 3368, 14);

    public static string GetString273() => CachedStrings[273] ?? Decode(273, 3382, 16);

    public static string GetString274() => CachedStrings[274] ?? Decode(274, 3398, 9);

    public static string GetString275() => CachedStrings[275] ?? Decode(275, 3407, 5);

    public static string GetString276() => CachedStrings[276] ?? Decode(276, 3412, 35);

    public static string GetString277() => CachedStrings[277] ?? Decode(277, 3447, 7);

    public static string GetString278() => CachedStrings[278] ?? Decode(278, 3454, 28);

    public static string GetString279() => CachedStrings[279] ?? Decode(279, 3482, 9);

    public static string GetString280() => CachedStrings[280] ?? Decode(280, 3491, 15);

    public static string GetString281() => CachedStrings[281] ?? Decode(281, 3506, 10);

    public static string GetString282() => CachedStrings[282] ?? Decode(282, 3516, 15);

    public static string GetString283() => CachedStrings[283] ?? Decode(283, 3531, 6);

    public static string GetString284() => CachedStrings[284] ?? Decode(284, 3537, 14);

    public static string GetString285() => CachedStrings[285] ?? Decode(285, 3551, 7);

    public static string GetString286() => CachedStrings[286] ?? Decode(286, 3558, 14);

    public static string GetString287() => CachedStrings[287] ?? Decode(287, 3572, 4);

    public static string GetString288() => CachedStrings[288] ?? Decode(288, 3576, 48);

    public static string GetString289() => CachedStrings[289] ?? Decode(289, 3624, 18);

    public static string GetString290() => CachedStrings[290] ?? Decode(290, 3642, 7);

    public static string GetString291() => CachedStrings[291] ?? Decode(291, 3649, 8);

    public static string GetString292() => CachedStrings[292] ?? Decode(292, 3657, 16);

    public static string GetString293() => CachedStrings[293] ?? Decode(293, 3673, 12);

    public static string GetString294() => CachedStrings[294] ?? Decode(294, 3685, 8);

    public static string GetString295() => CachedStrings[295] ?? Decode(295, 3693, 26);

    public static string GetString296() => CachedStrings[296] ?? Decode(296, 3719, 1);

    public static string GetString297() => CachedStrings[297] ?? Decode(297, 3720, 8);

    public static string GetString298() => CachedStrings[298] ?? Decode(298, 3728, 32);

    public static string GetString299() => CachedStrings[299] ?? Decode(299, 3760, 1);

    public static string GetString300() => CachedStrings[300] ?? Decode(300, 3761, 4);

    public static string GetString301() => CachedStrings[301] ?? Decode(301, 3765, 15);

    public static string GetString302() => CachedStrings[302] ?? Decode(302, 3780, 15);

    public static string GetString303() => CachedStrings[303] ?? Decode(303, 3795, 15);

    public static string GetString304() => CachedStrings[304] ?? Decode(304, 3810, 15);

    public static string GetString305() => CachedStrings[305] ?? Decode(305, 3825, 14);

    public static string GetString306() => CachedStrings[306] ?? Decode(306, 3839, 14);

    public static string GetString307() => CachedStrings[307] ?? Decode(307, 3853, 14);

    public static string GetString308() => CachedStrings[308] ?? Decode(308, 3867, 22);

    public static string GetString309() => CachedStrings[309] ?? Decode(309, 3889, 10);

    public static string GetString310() => CachedStrings[310] ?? Decode(310, 3899, 22);

    public static string GetString311() => CachedStrings[311] ?? Decode(311, 3921, 22);

    public static string GetString312() => CachedStrings[312] ?? Decode(312, 3943, 22);

    public static string GetString313() => CachedStrings[313] ?? Decode(313, 3965, 22);

    public static string GetString314() => CachedStrings[314] ?? Decode(314, 3987, 7);

    public static string GetString315() => CachedStrings[315] ?? Decode(315, 3994, 28);

    public static string GetString316() => CachedStrings[316] ?? Decode(316, 4022, 12);

    public static string GetString317() => CachedStrings[317] ?? Decode(317, 4034, 20);

    public static string GetString318() => CachedStrings[318] ?? Decode(318, 4054, 8);

    public static string GetString319() => CachedStrings[319] ?? Decode(319, 4062, 11);

    public static string GetString320() => CachedStrings[320] ?? Decode(320, 4073, 12);

    public static string GetString321() => CachedStrings[321] ?? Decode(321, 4085, 8);

    public static string GetString322() => CachedStrings[322] ?? Decode(322, 4093, 16);

    public static string GetString323() => CachedStrings[323] ?? Decode(323, 4109, 10);

    public static string GetString324() => CachedStrings[324] ?? Decode(324, 4119, 22);

    public static string GetString325() => CachedStrings[325] ?? Decode(325, 4141, 8);

    public static string GetString326() => CachedStrings[326] ?? Decode(326, 4149, 17);

    public static string GetString327() => CachedStrings[327] ?? Decode(327, 4166, 18);

    public static string GetString328() => CachedStrings[328] ?? Decode(328, 4184, 11);

    public static string GetString329() => CachedStrings[329] ?? Decode(329, 4195, 24);

    public static string GetString330() => CachedStrings[330] ?? Decode(330, 4219, 15);

    public static string GetString331() => CachedStrings[331] ?? Decode(331, 4234, 24);

    public static string GetString332() => CachedStrings[332] ?? Decode(332, 4258, 20);

    public static string GetString333() => CachedStrings[333] ?? Decode(333, 4278, 40);

    public static string GetString334() => CachedStrings[334] ?? Decode(334, 4318, 40);

    public static string GetString335() => CachedStrings[335] ?? Decode(335, 4358, 18);

    public static string GetString336() => CachedStrings[336] ?? Decode(336, 4376, 12);

    public static string GetString337() => CachedStrings[337] ?? Decode(337, 4388, 15);

    public static string GetString338() => CachedStrings[338] ?? Decode(338, 4403, 12);

    public static string GetString339() => CachedStrings[339] ?? Decode(339, 4415, 19);

    public static string GetString340() => CachedStrings[340] ?? Decode(340, 4434, 12);

    public static string GetString341() => CachedStrings[341] ?? Decode(341, 4446, 15);

    public static string GetString342() => CachedStrings[342] ?? Decode(342, 4461, 11);

    public static string GetString343() => CachedStrings[343] ?? Decode(343, 4472, 13);

    public static string GetString344() => CachedStrings[344] ?? Decode(344, 4485, 11);

    public static string GetString345() => CachedStrings[345] ?? Decode(345, 4496, 10);

    public static string GetString346() => CachedStrings[346] ?? Decode(346, 4506, 10);

    public static string GetString347() => CachedStrings[347] ?? Decode(347, 4516, 6);

    public static string GetString348() => CachedStrings[348] ?? Decode(348, 4522, 37);

    public static string GetString349() => CachedStrings[349] ?? Decode(349, 4559, 11);

    public static string GetString350() => CachedStrings[350] ?? Decode(350, 4570, 71);

    public static string GetString351() => CachedStrings[351] ?? Decode(351, 4641, 12);

    public static string GetString352() => CachedStrings[352] ?? Decode(352, 4653, 71);

    public static string GetString353() => CachedStrings[353] ?? Decode(353, 4724, 16);

    public static string GetString354() => CachedStrings[354] ?? Decode(354, 4740, 10);

    public static string GetString355() => CachedStrings[355] ?? Decode(355, 4750, 17);

    public static string GetString356() => CachedStrings[356] ?? Decode(356, 4767, 23);

    public static string GetString357() => CachedStrings[357] ?? Decode(357, 4790, 3);

    public static string GetString358() => CachedStrings[358] ?? Decode(358, 4793, 88);

    public static string GetString359() => CachedStrings[359] ?? Decode(359, 4881, 24);

    public static string GetString360() => CachedStrings[360] ?? Decode(360, 4905, 14);

    public static string GetString361() => CachedStrings[361] ?? Decode(361, 4919, 21);

    public static string GetString362() => CachedStrings[362] ?? Decode(362, 4940, 15);

    public static string GetString363() => CachedStrings[363] ?? Decode(363, 4955, 16);

    public static string GetString364() => CachedStrings[364] ?? Decode(364, 4971, 16);

    public static string GetString365() => CachedStrings[365] ?? Decode(365, 4987, 20);

    public static string GetString366() => CachedStrings[366] ?? Decode(366, 5007, 20);

    public static string GetString367() => CachedStrings[367] ?? Decode(367, 5027, 20);

    public static string GetString368() => CachedStrings[368] ?? Decode(368, 5047, 1);

    public static string GetString369() => CachedStrings[369] ?? Decode(369, 5048, 18);

    public static string GetString370() => CachedStrings[370] ?? Decode(370, 5066, 1);

    public static string GetString371() => CachedStrings[371] ?? Decode(371, 5067, 18);

    public static string GetString372() => CachedStrings[372] ?? Decode(372, 5085, 1);

    public static string GetString373() => CachedStrings[373] ?? Decode(373, 5086, 18);

    public static string GetString374() => CachedStrings[374] ?? Decode(374, 5104, 22);

    public static string GetString375() => CachedStrings[375] ?? Decode(375, 5126, 22);

    public static string GetString376() => CachedStrings[376] ?? Decode(376, 5148, 24);

    public static string GetString377() => CachedStrings[377] ?? Decode(377, 5172, 6);

    public static string GetString378() => CachedStrings[378] ?? Decode(378, 5178, 10);

    public static string GetString379() => CachedStrings[379] ?? Decode(379, 5188, 10);

    public static string GetString380() => CachedStrings[380] ?? Decode(380, 5198, 26);

    public static string GetString381() => CachedStrings[381] ?? Decode(381, 5224, 9);

    public static string GetString382() => CachedStrings[382] ?? Decode(382, 5233, 25);

    public static string GetString383() => CachedStrings[383] ?? Decode(383, 5258, 17);

    public static string GetString384() => CachedStrings[384] ?? Decode(384, 5275, 8);

    public static string GetString385() => CachedStrings[385] ?? Decode(385, 5283, 17);

    public static string GetString386() => CachedStrings[386] ?? Decode(386, 5300, 10);

    public static string GetString387() => CachedStrings[387] ?? Decode(387, 5310, 44);

    public static string GetString388() => CachedStrings[388] ?? Decode(388, 5354, 14);

    public static string GetString389() => CachedStrings[389] ?? Decode(389, 5368, 31);

    public static string GetString390() => CachedStrings[390] ?? Decode(390, 5399, 8);

    public static string GetString391() => CachedStrings[391] ?? Decode(391, 5407, 47);

    public static string GetString392() => CachedStrings[392] ?? Decode(392, 5454, 4);

    public static string GetString393() => CachedStrings[393] ?? Decode(393, 5458, 18);

    public static string GetString394() => CachedStrings[394] ?? Decode(394, 5476, 15);

    public static string GetString395() => CachedStrings[395] ?? Decode(395, 5491, 8);

    public static string GetString396() => CachedStrings[396] ?? Decode(396, 5499, 15);

    public static string GetString397() => CachedStrings[397] ?? Decode(397, 5514, 8);

    public static string GetString398() => CachedStrings[398] ?? Decode(398, 5522, 15);

    public static string GetString399() => CachedStrings[399] ?? Decode(399, 5537, 8);

    public static string GetString400() => CachedStrings[400] ?? Decode(400, 5545, 7);

    public static string GetString401() => CachedStrings[401] ?? Decode(401, 5552, 8);

    public static string GetString402() => CachedStrings[402] ?? Decode(402, 5560, 11);

    public static string GetString403() => CachedStrings[403] ?? Decode(403, 5571, 22);

    public static string GetString404() => CachedStrings[404] ?? Decode(404, 5593, 4);

    public static string GetString405() => CachedStrings[405] ?? Decode(405, 5597, 19);

    public static string GetString406() => CachedStrings[406] ?? Decode(406, 5616, 66);

    public static string GetString407() => CachedStrings[407] ?? Decode(407, 5682, 6);

    public static string GetString408() => CachedStrings[408] ?? Decode(408, 5688, 24);

    public static string GetString409() => CachedStrings[409] ?? Decode(409, 5712, 24);

    public static string GetString410() => CachedStrings[410] ?? Decode(410, 5736, 5);

    public static string GetString411() => CachedStrings[411] ?? Decode(411, 5741, 6);

    public static string GetString412() => CachedStrings[412] ?? Decode(412, 5747, 12);

    public static string GetString413() => CachedStrings[413] ?? Decode(413, 5759, 12);

    public static string GetString414() => CachedStrings[414] ?? Decode(414, 5771, 6);

    public static string GetString415() => CachedStrings[415] ?? Decode(415, 5777, 6);

    public static string GetString416() => CachedStrings[416] ?? Decode(416, 5783, 29);

    public static string GetString417() => CachedStrings[417] ?? Decode(417, 5812, 46);

    public static string GetString418() => CachedStrings[418] ?? Decode(418, 5858, 174);

    public static string GetString419() => CachedStrings[419] ?? Decode(419, 6032, 4);

    public static string GetString420() => CachedStrings[420] ?? Decode(420, 6036, 28);

    public static string GetString421() => CachedStrings[421] ?? Decode(421, 6064, 1);

    public static string GetString422() => CachedStrings[422] ?? Decode(422, 6065, 4);

    public static string GetString423() => CachedStrings[423] ?? Decode(423, 6069, 15);

    public static string GetString424() => CachedStrings[424] ?? Decode(424, 6084, 4);

    public static string GetString425() => CachedStrings[425] ?? Decode(425, 6088, 3);

    public static string GetString426() => CachedStrings[426] ?? Decode(426, 6091, 4);

    public static string GetString427() => CachedStrings[427] ?? Decode(427, 6095, 5);

    public static string GetString428() => CachedStrings[428] ?? Decode(428, 6100, 4);

    public static string GetString429() => CachedStrings[429] ?? Decode(429, 6104, 7);

    public static string GetString430() => CachedStrings[430] ?? Decode(430, 6111, 6);

    public static string GetString431() => CachedStrings[431] ?? Decode(431, 6117, 5);

    public static string GetString432() => CachedStrings[432] ?? Decode(432, 6122, 5);

    public static string GetString433() => CachedStrings[433] ?? Decode(433, 6127, 4);

    public static string GetString434() => CachedStrings[434] ?? Decode(434, 6131, 4);

    public static string GetString435() => CachedStrings[435] ?? Decode(435, 6135, 3);

    public static string GetString436() => CachedStrings[436] ?? Decode(436, 6138, 4);

    public static string GetString437() => CachedStrings[437] ?? Decode(437, 6142, 5);

    public static string GetString438() => CachedStrings[438] ?? Decode(438, 6147, 4);

    public static string GetString439() => CachedStrings[439] ?? Decode(439, 6151, 3);

    public static string GetString440() => CachedStrings[440] ?? Decode(440, 6154, 4);

    public static string GetString441() => CachedStrings[441] ?? Decode(441, 6158, 3);

    public static string GetString442() => CachedStrings[442] ?? Decode(442, 6161, 4);

    public static string GetString443() => CachedStrings[443] ?? Decode(443, 6165, 3);

    public static string GetString444() => CachedStrings[444] ?? Decode(444, 6168, 4);

    public static string GetString445() => CachedStrings[445] ?? Decode(445, 6172, 3);

    public static string GetString446() => CachedStrings[446] ?? Decode(446, 6175, 5);

    public static string GetString447() => CachedStrings[447] ?? Decode(447, 6180, 4);

    public static string GetString448() => CachedStrings[448] ?? Decode(448, 6184, 5);

    public static string GetString449() => CachedStrings[449] ?? Decode(449, 6189, 4);

    public static string GetString450() => CachedStrings[450] ?? Decode(450, 6193, 5);

    public static string GetString451() => CachedStrings[451] ?? Decode(451, 6198, 4);

    public static string GetString452() => CachedStrings[452] ?? Decode(452, 6202, 1);

    public static string GetString453() => CachedStrings[453] ?? Decode(453, 6203, 1);

    public static string GetString454() => CachedStrings[454] ?? Decode(454, 6204, 1);

    public static string GetString455() => CachedStrings[455] ?? Decode(455, 6205, 1);

    public static string GetString456() => CachedStrings[456] ?? Decode(456, 6206, 2);

    public static string GetString457() => CachedStrings[457] ?? Decode(457, 6208, 3);

    public static string GetString458() => CachedStrings[458] ?? Decode(458, 6211, 2);

    public static string GetString459() => CachedStrings[459] ?? Decode(459, 6213, 2);

    public static string GetString460() => CachedStrings[460] ?? Decode(460, 6215, 2);

    public static string GetString461() => CachedStrings[461] ?? Decode(461, 6217, 2);

    public static string GetString462() => CachedStrings[462] ?? Decode(462, 6219, 2);

    public static string GetString463() => CachedStrings[463] ?? Decode(463, 6221, 2);

    public static string GetString464() => CachedStrings[464] ?? Decode(464, 6223, 2);

    public static string GetString465() => CachedStrings[465] ?? Decode(465, 6225, 2);

    public static string GetString466() => CachedStrings[466] ?? Decode(466, 6227, 2);

    public static string GetString467() => CachedStrings[467] ?? Decode(467, 6229, 2);

    public static string GetString468() => CachedStrings[468] ?? Decode(468, 6231, 2);

    public static string GetString469() => CachedStrings[469] ?? Decode(469, 6233, 2);

    public static string GetString470() => CachedStrings[470] ?? Decode(470, 6235, 1);

    public static string GetString471() => CachedStrings[471] ?? Decode(471, 6236, 2);

    public static string GetString472() => CachedStrings[472] ?? Decode(472, 6238, 1);

    public static string GetString473() => CachedStrings[473] ?? Decode(473, 6239, 1);

    public static string GetString474() => CachedStrings[474] ?? Decode(474, 6240, 2);

    public static string GetString475() => CachedStrings[475] ?? Decode(475, 6242, 8);

    public static string GetString476() => CachedStrings[476] ?? Decode(476, 6250, 4);

    public static string GetString477() => CachedStrings[477] ?? Decode(477, 6254, 3);
    #region Static Constructors

    static StringTable() {
      CachedStrings = new string[478];

      EncodedBytes = new byte[]{
254, 136, 139, 138, 141, 140, 143, 142, 129, 128, 131, 130, 133, 132, 135, 
134, 138, 149, 155, 154, 157, 156, 159, 158, 145, 144, 147, 146, 149, 148, 
151, 150, 169, 168, 164, 167, 213, 162, 189, 163, 178, 169, 221, 218, 139, 
141, 142, 136, 212, 222, 207, 198, 211, 222, 223, 213, 219, 221, 213, 222, 
196, 222, 211, 220, 164, 203, 187, 161, 167, 169, 184, 197, 221, 138, 201, 
201, 217, 159, 205, 236, 217, 219, 181, 182, 186, 182, 186, 180, 183, 161, 
163, 173, 133, 221, 253, 214, 234, 138, 132, 133, 129, 152, 236, 158, 146, 
130, 131, 132, 149, 156, 239, 232, 135, 228, 131, 233, 243, 230, 242, 128, 
249, 136, 251, 252, 139, 232, 143, 229, 7, 18, 6, 117, 93, 114, 7, 118, 18, 
14, 25, 15, 122, 84, 121, 14, 97, 11, 21, 0, 98, 76, 97, 22, 105, 2, 29, 8, 
107, 31, 111, 5, 39, 50, 85, 34, 39, 48, 64, 66, 67, 71, 32, 85, 73, 72, 72, 
73, 85, 90, 92, 49, 54, 48, 72, 82, 93, 95, 62, 58, 63, 107, 60, 65, 38, 69, 
67, 64, 71, 52, 92, 64, 91, 62, 75, 44, 41, 49, 37, 55, 57, 83, 80, 52, 49, 
41, 61, 47, 49, 90, 12, 89, 53, 62, 38, 54, 6, 14, 97, 96, 102, 97, 103, 100, 
5, 12, 20, 14, 110, 0, 11, 17, 21, 114, 112, 119, 117, 118, 14, 28, 2, 26, 
20, 23, 19, 18, 16, 125, 236, 238, 236, 251, 239, 251, 133, 133, 140, 136, 
137, 242, 246, 238, 234, 225, 246, 254, 144, 234, 238, 246, 242, 249, 254, 
154, 152, 159, 157, 158, 245, 247, 222, 202, 198, 206, 203, 193, 216, 210, 
205, 205, 205, 221, 245, 173, 181, 181, 171, 207, 217, 215, 217, 218, 210, 
201, 205, 220, 214, 215, 219, 203, 231, 191, 219, 219, 216, 170, 190, 183, 
180, 189, 187, 186, 176, 187, 188, 164, 188, 172, 185, 162, 178, 186, 164, 
180, 174, 177, 162, 181, 163, 189, 159, 153, 145, 213, 164, 190, 165, 171, 
171, 189, 193, 199, 140, 202, 227, 225, 138, 142, 138, 128, 250, 149, 141, 
148, 156, 154, 142, 253, 145, 155, 145, 131, 219, 221, 217, 223, 113, 27, 
5, 16, 115, 4, 37, 14, 2, 111, 105, 111, 99, 7, 106, 112, 119, 121, 125, 107, 
51, 53, 103, 12, 31, 10, 109, 25, 109, 7, 25, 12, 87, 32, 33, 54, 7, 44, 44, 
65, 75, 77, 69, 33, 72, 82, 73, 71, 95, 73, 90, 107, 127, 124, 119, 120, 102, 
96, 48, 82, 121, 122, 121, 112, 4, 31, 101, 99, 53, 71, 80, 48, 107, 64, 64, 
46, 54, 34, 42, 69, 56, 41, 57, 58, 53, 58, 40, 46, 127, 121, 43, 47, 94, 94, 
41, 94, 67, 104, 104, 4, 15, 27, 15, 5, 98, 2, 14, 24, 18, 15, 13, 11, 29, 
123, 29, 1, 29, 26, 12, 9, 114, 17, 2, 16, 21, 28, 17, 1, 249, 166, 162, 242, 
144, 134, 241, 164, 129, 131, 227, 237, 233, 244, 225, 133, 248, 233, 249, 
250, 245, 250, 232, 238, 251, 221, 157, 253, 223, 217, 209, 149, 201, 228, 
229, 228, 235, 225, 248, 128, 136, 216, 187, 166, 219, 142, 167, 165, 201, 
207, 217, 203, 202, 191, 223, 210, 223, 222, 213, 223, 194, 183, 215, 221, 
171, 185, 187, 228, 228, 193, 199, 228, 193, 195, 173, 160, 178, 164, 172, 
197, 187, 181, 161, 173, 182, 182, 178, 186, 166, 156, 159, 157, 214, 180, 
149, 153, 166, 198, 194, 225, 131, 147, 191, 231, 242, 252, 246, 232, 249, 
202, 206, 200, 208, 143, 213, 211, 211, 213, 135, 237, 255, 234, 141, 250, 
219, 221, 217, 223, 2, 102, 116, 90, 4, 31, 19, 27, 11, 28, 45, 43, 14, 111, 
120, 86, 16, 96, 8, 20, 7, 98, 23, 20, 13, 27, 15, 13, 11, 108, 96, 65, 87, 
34, 68, 96, 96, 106, 109, 127, 34, 78, 111, 119, 99, 64, 52, 58, 43, 18, 59, 
57, 82, 86, 82, 88, 83, 65, 48, 57, 65, 94, 64, 93, 74, 36, 58, 73, 57, 38, 
56, 37, 45, 54, 52, 65, 42, 34, 37, 33, 51, 53, 63, 89, 78, 86, 63, 20, 0, 
16, 5, 29, 23, 5, 84, 54, 29, 107, 5, 38, 56, 42, 124, 114, 112, 74, 99, 97, 
5, 14, 22, 6, 15, 23, 25, 11, 126, 28, 11, 125, 122, 4, 25, 5, 30, 119, 27, 
7, 138, 252, 225, 253, 230, 224, 249, 249, 130, 239, 229, 224, 226, 238, 234, 
226, 154, 139, 145, 250, 215, 205, 223, 200, 222, 210, 194, 145, 245, 244, 
227, 149, 199, 228, 254, 236, 190, 176, 191, 132, 161, 163, 195, 200, 212, 
196, 209, 201, 219, 201, 184, 218, 221, 200, 188, 181, 197, 218, 196, 217, 
182, 216, 198, 181, 189, 162, 188, 161, 161, 186, 184, 205, 174, 166, 161, 
165, 175, 169, 163, 197, 202, 210, 170, 152, 142, 150, 152, 221, 191, 156, 
134, 148, 198, 200, 196, 252, 233, 235, 154, 136, 158, 134, 136, 237, 234, 
148, 137, 149, 142, 231, 139, 151, 250, 140, 145, 141, 150, 144, 137, 137, 
242, 159, 149, 144, 146, 158, 154, 146, 10, 27, 1, 109, 89, 74, 64, 65, 18, 
28, 20, 40, 5, 7, 96, 114, 127, 119, 116, 25, 22, 104, 117, 105, 122, 19, 127, 
99, 22, 96, 125, 97, 66, 68, 93, 93, 46, 67, 73, 76, 70, 74, 78, 70, 38, 55, 
45, 68, 120, 104, 119, 117, 107, 107, 121, 61, 113, 124, 127, 99, 114, 126, 
122, 116, 30, 14, 27, 80, 94, 102, 79, 77, 35, 33, 51, 46, 42, 50, 48, 32, 
90, 56, 55, 54, 44, 59, 53, 51, 51, 39, 53, 34, 36, 18, 24, 20, 62, 34, 62, 
44, 110, 44, 35, 34, 48, 39, 41, 47, 39, 51, 33, 54, 99, 106, 81, 122, 126, 
13, 25, 17, 19, 7, 25, 7, 19, 119, 23, 26, 229, 249, 236, 224, 224, 238, 248, 
232, 241, 226, 194, 210, 201, 203, 209, 209, 223, 155, 241, 243, 245, 159, 
223, 210, 221, 193, 212, 216, 216, 214, 192, 208, 249, 178, 184, 213, 253, 
165, 208, 163, 222, 240, 170, 176, 143, 164, 164, 196, 216, 200, 215, 213, 
203, 203, 217, 189, 209, 220, 223, 195, 210, 222, 218, 212, 190, 174, 187, 
187, 139, 131, 141, 153, 139, 149, 133, 193, 175, 173, 175, 197, 153, 148, 
151, 139, 154, 150, 146, 156, 134, 150, 131, 200, 199, 171, 135, 223, 150, 
229, 148, 186, 228, 254, 197, 238, 226, 145, 133, 141, 135, 147, 141, 147, 
159, 251, 155, 150, 145, 141, 152, 148, 156, 146, 132, 148, 133, 132, 177, 
185, 79, 72, 92, 9, 126, 67, 77, 67, 71, 3, 120, 120, 23, 16, 45, 6, 26, 99, 
97, 25, 110, 115, 125, 115, 119, 96, 85, 93, 83, 84, 64, 21, 90, 103, 105, 
103, 107, 47, 84, 87, 51, 59, 9, 34, 38, 95, 94, 37, 74, 87, 89, 87, 91, 76, 
121, 113, 119, 112, 100, 49, 70, 123, 117, 123, 15, 75, 49, 51, 95, 86, 101, 
78, 66, 58, 58, 65, 54, 43, 37, 43, 63, 54, 25, 13, 27, 13, 21, 28, 30, 83, 
3, 24, 18, 18, 84, 59, 37, 37, 45, 125, 126, 70, 111, 109, 15, 2, 20, 4, 20, 
14, 5, 9, 122, 8, 17, 29, 27, 127, 18, 18, 28, 22, 29, 48, 34, 50, 38, 60, 
203, 199, 136, 218, 199, 203, 201, 141, 238, 198, 198, 213, 146, 150, 173, 
134, 154, 246, 249, 237, 251, 237, 245, 252, 254, 147, 227, 248, 242, 242, 
148, 249, 207, 205, 220, 196, 239, 251, 233, 255, 235, 226, 236, 161, 245, 
238, 224, 224, 186, 201, 241, 254, 246, 235, 168, 175, 155, 176, 176, 220, 
215, 195, 209, 199, 163, 170, 164, 201, 189, 166, 168, 168, 194, 177, 169, 
166, 174, 179, 183, 128, 142, 219, 176, 150, 147, 154, 206, 197, 174, 128, 
218, 173, 216, 171, 135, 223, 251, 194, 235, 233, 157, 138, 152, 237, 138, 
140, 141, 132, 129, 168, 176, 170, 250, 179, 183, 180, 187, 237, 228, 212, 
241, 243, 152, 158, 155, 146, 147, 186, 94, 68, 8, 65, 65, 66, 73, 13, 64, 
90, 0, 81, 73, 78, 74, 81, 8, 2, 49, 26, 30, 119, 115, 112, 119, 96, 85, 69, 
22, 101, 81, 83, 111, 121, 109, 103, 109, 106, 53, 63, 11, 32, 32, 82, 67, 
83, 36, 70, 85, 84, 74, 93, 87, 81, 93, 73, 87, 64, 48, 67, 83, 81, 81, 71, 
47, 37, 43, 44, 60, 10, 31, 8, 22, 67, 50, 4, 0, 2, 22, 0, 20, 24, 29, 64, 
76, 35, 15, 87, 46, 93, 44, 2, 92, 70, 125, 86, 106, 25, 13, 26, 29, 10, 24, 
109, 1, 12, 15, 19, 2, 14, 10, 4, 14, 30, 11, 121, 12, 26, 26, 24, 0, 22, 
30, 18, 19, 4, 49, 33, 138, 228, 206, 207, 221, 202, 216, 152, 144, 170, 131, 
129, 245, 226, 240, 133, 245, 253, 254, 234, 251, 235, 241, 220, 209, 219, 
217, 223, 211, 151, 240, 212, 254, 254, 229, 188, 189, 134, 175, 173, 207, 
194, 195, 201, 166, 195, 197, 209, 207, 214, 220, 235, 247, 243, 240, 189, 
209, 234, 243, 253, 243, 175, 207, 164, 199, 210, 181, 194, 206, 230, 207, 
205, 166, 177, 169, 173, 170, 199, 167, 188, 185, 183, 189, 170, 222, 199, 
205, 208, 204, 203, 201, 181, 132, 158, 152, 153, 234, 136, 177, 170, 162, 
170, 236, 159, 167, 183, 178, 160, 165, 179, 173, 170, 180, 251, 145, 183, 
183, 230, 228, 253, 219, 240, 240, 149, 132, 158, 152, 153, 10, 104, 113, 
106, 98, 106, 12, 127, 103, 119, 114, 96, 101, 115, 109, 106, 116, 27, 108, 
118, 30, 101, 28, 116, 124, 122, 116, 67, 95, 91, 88, 21, 73, 114, 107, 101, 
107, 47, 94, 104, 118, 113, 97, 98, 114, 110, 107, 107, 58, 73, 33, 32, 62, 
22, 63, 61, 86, 65, 89, 93, 90, 55, 87, 76, 41, 39, 45, 73, 60, 42, 56, 63, 
35, 32, 52, 40, 41, 41, 68, 49, 53, 91, 42, 43, 27, 12, 25, 9, 82, 55, 2, 
24, 26, 27, 84, 54, 51, 40, 36, 44, 118, 127, 108, 68, 97, 99, 18, 4, 21, 2, 
16, 101, 30, 9, 17, 21, 18, 127, 31, 4, 17, 31, 21, 22, 99, 119, 27, 51, 204, 
216, 205, 221, 155, 166, 143, 141, 225, 226, 236, 237, 134, 232, 226, 227, 
233, 254, 236, 234, 221, 222, 208, 216, 135, 130, 185, 146, 150, 228, 247, 
244, 198, 206, 218, 236, 253, 234, 248, 173, 209, 224, 225, 237, 227, 178, 
180, 140, 185, 187, 202, 220, 205, 218, 200, 189, 193, 208, 209, 221, 211, 
197, 251, 225, 139, 159, 141, 223, 214, 230, 207, 205, 176, 172, 180, 160, 
178, 162, 182, 128, 137, 158, 140, 217, 172, 144, 136, 156, 134, 150, 198, 
200, 255, 212, 212, 167, 143, 152, 141, 157, 238, 157, 131, 153, 131, 151, 
133, 134, 229, 202, 206, 130, 211, 248, 248, 158, 155, 144, 145, 152, 134, 
129, 153, 146, 246, 145, 129, 155, 105, 127, 97, 102, 96, 124, 12, 110, 106, 
98, 114, 44, 44, 124, 15, 8, 103, 4, 49, 26, 30, 126, 112, 113, 125, 100, 16, 
125, 115, 118, 112, 124, 68, 76, 40, 46, 37, 40, 44, 66, 80, 35, 39, 44, 33, 
39, 75, 85, 95, 73, 76, 88, 81, 77, 79, 16, 24, 30, 26, 57, 27, 29, 60, 73, 
73, 48, 88, 68, 87, 50, 71, 68, 107, 64, 64, 55, 39, 53, 45, 36, 56, 55, 61, 
89, 48, 62, 49, 56, 82, 91, 83, 41, 46, 47, 93, 120, 64, 55, 65, 105, 109, 
111, 3, 31, 79, 73, 104, 29, 29, 111, 123, 127, 1, 5, 4, 2, 2, 4, 1, 33, 122, 
108, 108, 62, 38, 50, 58, 107, 246, 240, 129, 213, 134, 144, 144, 128, 205, 
211, 197, 207, 152, 251, 249, 140, 147, 144, 144, 134, 150, 208, 204, 216, 
220, 154, 152, 142, 151, 158, 157, 233, 215, 162, 129, 169, 173, 194, 205, 
217, 193, 203, 160, 195, 199, 203, 197, 203, 217, 222, 220, 185, 220, 205, 
221, 222, 217, 214, 196, 194, 182, 216, 196, 208, 184, 170, 188, 160, 161, 
161, 191, 205, 216, 238, 234, 200, 206, 216, 216, 216, 161, 188, 159, 164, 
215, 209, 215, 174, 151, 135, 208, 167, 151, 133, 157, 148, 168, 167, 173, 
196, 196, 147, 239, 150, 242, 238, 249, 156, 237, 206, 231, 229, 140, 154, 
138, 144, 159, 157, 144, 152, 242, 157, 145, 156, 147, 247, 252, 246, 114, 
115, 112, 0, 35, 37, 33, 39, 126, 30, 45, 43, 43, 45, 127, 123, 18, 18, 3, 
30, 98, 75, 96, 79, 110, 93, 109, 26, 63, 20, 20, 120, 75, 95, 75, 65, 46, 
78, 66, 84, 86, 75, 73, 79, 65, 39, 65, 93, 89, 87, 77, 93, 87, 81, 91, 61, 
81, 92, 93, 92, 83, 89, 64, 70, 74, 42, 38, 45, 78, 58, 34, 58, 35, 45, 52, 
36, 34, 71, 48, 55, 59, 50, 52, 48, 48, 56, 92, 62, 58, 50, 34, 34, 123, 125, 
40, 86, 17, 123, 101, 112, 19, 100, 69, 110, 98, 21, 1, 19, 15, 6, 6, 9, 31, 
123, 22, 24, 19, 26, 124, 117, 113, 11, 8, 9, 127, 90, 94, 14, 244, 150, 245, 
131, 138, 166, 143, 141, 239, 226, 244, 226, 238, 135, 247, 241, 232, 242, 
246, 254, 158, 241, 243, 233, 146, 224, 228, 240, 228, 227, 253, 251, 205, 
171, 223, 192, 218, 199, 172, 170, 191, 164, 208, 217, 165, 198, 167, 213, 
195, 184, 218, 186, 206, 197, 191, 222, 177, 208, 200, 178, 213, 206, 183, 
214, 176, 200, 186, 202, 190, 204, 160, 206, 164, 192, 179, 194, 181, 146, 
134, 197, 185, 154, 148, 149, 243, 245, 177, 244, 209, 211, 189, 184, 165, 
180, 212, 179, 159, 133, 139, 157, 135, 128, 130, 158, 226, 128, 136, 128, 
148, 202, 206, 200, 208, 226, 224, 138, 171, 189, 252, 152, 188, 183, 221, 
219, 155, 218, 222, 216, 32, 3, 0, 26, 30, 6, 80, 5, 27, 26, 9, 93, 14, 23, 
27, 23, 19, 18, 107, 76, 92, 31, 111, 73, 83, 65, 68, 60, 60, 120, 57, 63, 
7, 1, 83, 57, 35, 54, 81, 38, 69, 108, 84, 110, 11, 13, 67, 74, 78, 84, 21, 
19, 19, 21, 52, 70, 34, 62, 41, 76, 61, 62, 93, 115, 74, 47, 7, 100, 100, 
38, 42, 96, 104, 75, 60, 58, 78, 88, 94, 62, 36, 39, 35, 37, 37, 34, 0, 85, 
77, 79, 31, 1, 19, 25, 74, 41, 17, 98, 52, 97, 113, 115, 97, 34, 50, 38, 46, 
127, 26, 26, 109, 108, 113, 115, 103, 113, 49, 47, 57, 51, 123, 123, 111, 
112, 127, 126, 8, 8, 131, 162, 136, 138, 227, 238, 248, 238, 234, 131, 226, 
224, 234, 230, 234, 230, 255, 255, 152, 251, 236, 254, 255, 246, 247, 231, 
227, 145, 245, 248, 250, 241, 195, 223, 193, 198, 192, 220, 172, 183, 143, 
137, 141, 139, 174, 211, 204, 192, 212, 178, 167, 177, 194, 196, 181, 179, 
185, 187, 204, 204, 191, 192, 252, 252, 134, 142, 229, 227, 185, 167, 165, 
161, 167, 238, 234, 165, 169, 234, 238, 190, 203, 214, 203, 164, 187, 145, 
152, 221, 165, 155, 153, 157, 147, 250, 254, 176, 132, 143, 143, 255, 251, 
194, 198, 138, 207, 201, 205, 203, 240, 242, 231, 244, 249, 233, 251, 234, 
154, 252, 235, 152, 241, 235, 243, 232, 158, 244, 229, 228, 9, 31, 11, 28, 
13, 25, 15, 28, 16, 110, 3, 16, 21, 118, 7, 20, 13, 24, 9, 1, 29, 14, 5, 30, 
0, 3, 101, 18, 4, 6, 98, 22, 56, 57, 95, 42, 60, 60, 47, 63, 54, 32, 50, 52, 
37, 53, 50, 45, 37, 39, 37, 73, 54, 68, 44, 64, 57, 58, 47, 56, 62, 76, 37, 
56, 83, 54, 64, 50, 94, 66, 85, 48, 73, 74, 95, 72, 41, 19, 12, 0, 8, 91, 53, 
16, 13, 28, 92, 27, 7, 29, 19, 5, 31, 24, 26, 6, 5, 63, 32, 44, 60, 111, 11, 
40, 45, 46, 37, 53, 52, 46, 39, 101, 60, 46, 54, 58, 42, 54, 51, 51, 33, 27, 
53, 48, 50, 5, 59, 33, 235, 217, 197, 135, 221, 219, 192, 229, 199, 194, 196, 
143, 213, 211, 200, 246, 203, 206, 217, 203, 219, 253, 217, 217, 224, 220, 
196, 240, 196, 218, 133, 155, 249, 255, 228, 218, 255, 250, 237, 255, 231, 
193, 229, 229, 212, 232, 240, 196, 232, 246, 170, 183, 237, 235, 240, 206, 
227, 230, 241, 227, 243, 213, 241, 241, 196, 152, 156, 133, 188, 128, 153, 
131, 134, 161, 133, 133, 180, 136, 144, 164, 136, 150, 214, 138, 138, 147, 
174, 146, 135, 157, 148, 179, 147, 147, 218, 134, 190, 167, 152, 165, 175, 
188, 161, 172, 144, 172, 180, 128, 180, 170, 234, 182, 174, 183, 136, 181, 
191, 172, 177, 188, 154, 182, 177, 181, 158, 184, 184, 177, 79, 89, 6, 90, 
90, 67, 124, 65, 67, 80, 77, 64, 110, 66, 69, 65, 20, 72, 76, 85, 115, 118, 
111, 105, 18, 112, 127, 126, 122, 118, 122, 97, 69, 77, 78, 79, 66, 64, 67, 
73, 34, 64, 79, 78, 74, 70, 74, 81, 89, 76, 56, 49, 83, 44, 53, 65, 97, 57, 
75, 58, 59, 74, 43, 78, 90, 70, 81, 71, 50, 28, 49, 70, 36, 6, 5, 5, 70, 10, 
11, 1, 31, 91, 22, 22, 12, 18, 29, 17, 75, 64, 121, 82, 86, 49, 49, 48, 14, 
107, 5, 6, 10, 10, 108, 3, 13, 17, 13, 0, 10, 14, 34, 22, 10, 18, 22, 29, 
18, 26, 124, 30, 5, 96, 3, 1, 31, 25, 16, 25, 239, 139, 235, 234, 249, 155, 
239, 238, 245, 131, 136, 236, 146, 142, 233, 236, 233, 239, 152, 250, 241, 
240, 240, 252, 252, 231, 144, 254, 248, 128, 251, 251, 204, 199, 199, 198, 
202, 175, 207, 194, 205, 207, 193, 207, 210, 167, 203, 203, 162, 216, 215, 
214, 210, 222, 210, 201, 178, 220, 214, 215, 175, 218, 251, 227, 143, 167, 
129, 135, 139, 187, 131, 209, 175, 140, 150, 132, 170, 142, 138, 128, 174, 
148, 214, 210, 222, 208, 194, 208, 205, 168, 192, 220, 207, 217, 169, 222, 
134, 162, 166, 172, 154, 160, 240, 129, 171, 173, 165, 149, 169, 233, 239, 
229, 245, 229, 153, 171, 189, 139, 179, 225, 147, 161, 179, 133, 185, 249, 
255, 245, 5, 21, 123, 92, 76, 127, 94, 66, 69, 81, 65, 76, 26, 116, 81, 71, 
106, 73, 87, 94, 76, 94, 81, 19, 25, 19, 31, 15, 30, 100, 65, 87, 35, 35, 83, 
57, 35, 54, 81, 38, 43, 63, 47, 82, 115, 101, 84, 119, 117, 124, 106, 120, 
115, 33, 95, 124, 126, 127, 67, 100, 116, 71, 102, 122, 13, 25, 9, 4, 82, 
44, 13, 1, 14, 48, 21, 3, 54, 21, 11, 2, 8, 26, 21, 87, 85, 95, 83, 67, 66, 
62, 49, 37, 32, 40, 53, 39, 9, 8, 29, 29, 2, 0, 15, 6, 29, 25, 19, 36, 50, 
103, 41, 36, 46, 62, 42, 48, 63, 51, 116, 98, 59, 122, 108, 2, 31, 13, 122, 
126, 148, 134, 153, 250, 218, 206, 222, 217, 130, 247, 193, 207, 193, 194, 
202, 209, 154, 239, 202, 216, 221, 212, 213, 211, 213, 155, 143, 216, 159, 
159, 136, 250, 223, 223, 178, 185, 181, 183, 178, 164, 207, 226, 244, 228, 
244, 238, 229, 233, 186, 239, 249, 251, 242, 250, 180, 162, 251, 186, 184, 
221, 191, 203, 231, 191, 194, 215, 198, 194, 208, 198, 176, 209, 202, 205, 
202, 222, 207, 187, 218, 179, 218, 186, 138, 154, 214, 192, 149, 212, 218, 
207, 179, 165, 166, 205, 199, 206, 145, 229, 248, 228, 247, 146, 231, 243, 
235, 159, 179, 235, 238, 251, 139, 144, 142, 225, 232, 226, 231, 225, 245, 
134, 252, 227, 253, 232, 139, 252, 252, 234, 67, 2, 0, 123, 22, 31, 28, 4, 
126, 80, 10, 9, 27, 14, 120, 86, 16, 19, 99, 9, 19, 6, 18, 96, 25, 26, 124, 
94, 85, 92, 20, 111, 42, 100, 102, 33, 49, 102, 37, 37, 62, 76, 85, 85, 60, 
55, 63, 52, 36, 50, 84, 118, 125, 116, 60, 71, 50, 124, 118, 119, 62, 40, 125, 
60, 66, 87, 39, 60, 58, 85, 92, 86, 82, 93, 73, 34, 19, 19, 68, 10, 20, 83, 
71, 16, 87, 87, 49, 84, 46, 0, 90, 89, 67, 71, 93, 54, 63, 63, 104, 38, 40, 
41, 100, 114, 43, 106, 104, 12, 111, 27, 55, 111, 114, 110, 105, 112, 29, 50, 
56, 46, 122, 108, 57, 120, 126, 26, 109, 108, 214, 230, 144, 153, 210, 226, 
155, 149, 222, 238, 151, 144, 218, 234, 147, 148, 198, 243, 143, 197, 243, 
136, 140, 193, 255, 134, 130, 205, 251, 130, 135, 201, 205, 189, 186, 245, 
195, 182, 180, 164, 170, 188, 233, 168, 174, 201, 173, 217, 233, 177, 176, 
194, 174, 178, 165, 192, 185, 186, 203, 177, 166, 186, 173, 200, 193, 168, 
135, 132, 131, 138, 130, 153, 145, 203, 223, 136, 207, 207, 184, 205, 211, 
211, 214, 210, 215, 215, 160, 212, 219, 219, 207, 152, 223, 223, 168, 210, 
227, 227, 230, 226, 231, 155, 163, 162, 174, 227, 131, 180, 178, 239, 251, 
172, 243, 243, 149, 240, 130, 172, 246, 245, 228, 225, 249, 141, 165, 253, 
252, 157, 3, 119, 91, 3, 6, 30, 5, 28, 118, 76, 79, 77, 6, 106, 86, 78, 18, 
4, 81, 16, 22, 114, 21, 97, 65, 25, 24, 7, 109, 5, 7, 104, 35, 87, 123, 35, 
38, 71, 37, 81, 113, 41, 40, 90, 55, 53, 89, 44, 40, 86, 119, 111, 123, 55, 
35, 116, 59, 59, 87, 56, 74, 100, 62, 61, 90, 84, 89, 64, 70, 80, 5, 68, 74, 
36, 73, 61, 21, 77, 76, 85, 69, 73, 81, 81, 65, 22, 85, 85, 53, 90, 44, 2, 
92, 95, 68, 74, 121, 98, 96, 118, 39, 102, 100, 10, 107, 31, 51, 107, 110, 
119, 123, 117, 115, 115, 103, 48, 119, 119, 27, 116, 14, 32, 122, 121, 98, 
103, 125, 125, 149, 194, 129, 129, 233, 134, 240, 222, 136, 139, 148, 144, 
143, 143, 155, 204, 147, 147, 255, 144, 226, 204, 150, 149, 134, 129, 153, 
153, 137, 222, 157, 157, 210, 162, 212, 250, 164, 167, 161, 178, 217, 163, 
176, 172, 191, 169, 217, 174, 179, 182, 167, 194, 190, 175, 177, 164, 188, 
206, 187, 185, 169, 254, 189, 189, 179, 194, 180, 154, 196, 199, 193, 210, 
185, 195, 208, 204, 223, 201, 185, 206, 211, 211, 199, 144, 215, 215, 181, 
212, 174, 128, 218, 217, 219, 200, 175, 213, 250, 230, 241, 231, 147, 228, 
229, 229, 253, 170, 233, 233, 140, 238, 152, 182, 240, 243, 245, 230, 133, 
255, 236, 240, 235, 253, 141, 250, 255, 255, 235, 188, 3, 3, 126, 0, 114, 
92, 6, 5, 15, 28, 123, 1, 22, 10, 29, 11, 103, 16, 17, 120, 100, 102, 113, 
104, 102, 123, 24, 14, 95, 30, 28, 9, 35, 35, 75, 93, 94, 53, 61, 54, 43, 46, 
63, 90, 38, 55, 41, 60, 52, 70, 51, 49, 32, 54, 79, 120, 102, 51, 86, 116, 
115, 115, 102, 116, 30, 14, 64, 86, 7, 70, 68, 43, 75, 63, 19, 75, 78, 60, 
68, 85, 87, 66, 86, 36, 85, 86, 39, 93, 66, 94, 73, 95, 43, 92, 48, 16, 41, 
39, 41, 59, 43, 111, 31, 56, 32, 107, 28, 26, 111, 111, 106, 110, 115, 115, 
4, 4, 119, 28, 19, 16, 31, 22, 30, 5, 5, 127, 15, 11, 154, 134, 145, 245, 
133, 243, 129, 240, 139, 139, 142, 138, 143, 234, 229, 241, 255, 233, 241, 
248, 242, 159, 230, 149, 131, 129, 137, 237, 157, 158, 156, 238, 186, 166, 
177, 212, 165, 166, 208, 254, 168, 223, 242, 221, 232, 175, 223, 181, 183, 
162, 197, 178, 183, 205, 217, 206, 215, 199, 176, 216, 216, 212, 216, 220, 
164, 170, 188, 160, 161, 161, 196, 220, 208, 209, 188, 202, 207, 207, 212, 
204, 197, 167, 139, 211, 162, 141, 160, 147, 187, 189, 179, 189, 191, 185, 
181, 161, 131, 132, 134, 225, 255, 253, 254, 228, 234, 159, 237, 232, 238, 
156, 244, 232, 227, 134, 243, 240, 130, 172, 246, 129, 160, 143, 190, 249, 
141, 252, 249, 136, 3, 3, 115, 25, 3, 22, 113, 6, 11, 28, 8, 16, 20, 21, 13, 
13, 102, 16, 17, 17, 101, 15, 17, 4, 111, 24, 25, 109, 69, 29, 104, 71, 86, 
101, 91, 93, 79, 93, 88, 45, 64, 70, 86, 68, 74, 39, 87, 64, 75, 78, 93, 87, 
93, 90, 52, 44, 32, 33, 57, 57, 74, 60, 61, 61, 49, 91, 69, 80, 51, 68, 69, 
82, 74, 56, 75, 76, 59, 78, 76, 62, 74, 86, 65, 36, 85, 86, 67, 33, 1, 89, 
44, 3, 42, 25, 92, 68, 120, 121, 97, 97, 18, 98, 101, 101, 25, 115, 109, 120, 
27, 108, 109, 122, 114, 0, 115, 116, 3, 118, 116, 6, 98, 126, 105, 12, 125, 
126, 107, 9, 217, 129, 244, 219, 242, 193, 233, 227, 230, 131, 226, 228, 240, 
226, 232, 133, 233, 254, 233, 236, 251, 241, 255, 248, 154, 130, 130, 131, 
159, 235, 199, 159, 214, 249, 212, 231, 218, 206, 194, 202, 199, 205, 212, 
161, 210, 200, 164, 203, 223, 195, 204, 177, 175, 174, 164, 180, 206, 224, 
186, 205, 228, 203, 250, 193, 171, 165, 175, 172, 160, 187, 204, 185, 173, 
195, 176, 179, 163, 177, 173, 170, 175, 168, 208, 200, 207, 200, 213, 161, 
129, 217, 172, 131, 170, 153, 167, 161, 139, 153, 156, 233, 154, 155, 158, 
140, 129, 136, 137, 143, 129, 239, 241, 244, 243, 135, 171, 243, 130, 173, 
128, 179, 151, 157, 148, 241, 130, 131, 134, 148, 105, 96, 97, 103, 105, 7, 
25, 31, 11, 127, 83, 11, 122, 85, 120, 75, 18, 14, 17, 101, 77, 21, 96, 79, 
110, 93, 24, 7, 31, 107, 71, 31, 86, 121, 84, 103, 66, 70, 66, 72, 67, 81, 
40, 90, 45, 42, 89, 44, 50, 64, 40, 52, 39, 66, 55, 52, 45, 59, 75, 58, 59, 
74, 61, 61, 49, 91, 69, 80, 51, 68, 69, 82, 62, 16, 74, 61, 20, 59, 10, 38, 
51, 41, 59, 44, 50, 62, 46, 93, 49, 36, 88, 42, 93, 90, 41, 92, 98, 16, 120, 
100, 119, 18, 103, 100, 125, 107, 27, 106, 107, 26, 109, 109, 1, 107, 117, 
96, 3, 116, 117, 98, 122, 8, 123, 124, 11, 126, 124, 14, 154, 134, 145, 244, 
133, 134, 147, 133, 249, 136, 141, 252, 143, 143, 255, 149, 151, 130, 229, 
146, 151, 128, 148, 225, 159, 154, 236, 194, 156, 235, 198, 233, 228, 200, 
193, 219, 205, 218, 192, 204, 208, 163, 195, 194, 209, 175, 223, 174, 183, 
198, 177, 177, 197, 175, 177, 164, 207, 184, 185, 174, 190, 204, 191, 184, 
183, 194, 192, 178, 222, 194, 213, 176, 201, 202, 223, 201, 189, 204, 201, 
184, 211, 211, 163, 201, 211, 198, 161, 214, 219, 204, 216, 170, 221, 218, 
169, 220, 226, 144, 248, 228, 247, 146, 231, 228, 253, 235, 156, 234, 239, 
155, 183, 239, 134, 169, 132, 183, 246, 238, 237, 236, 174, 175, 229, 226, 
255, 139, 167, 255, 118, 89, 116, 71, 31, 30, 28, 113, 81, 9, 124, 83, 122, 
73, 12, 23, 10, 14, 68, 69, 12, 15, 10, 20, 110, 64, 26, 109, 68, 107, 90, 
29, 57, 50, 33, 33, 82, 36, 37, 37, 89, 51, 45, 56, 91, 44, 45, 89, 105, 49, 
68, 107, 66, 113, 95, 80, 86, 59, 75, 33, 59, 46, 73, 60, 66, 48, 88, 68, 87, 
50, 69, 82, 74, 56, 80, 76, 95, 58, 77, 90, 82, 39, 83, 80, 65, 87, 39, 77, 
95, 74, 45, 88, 73, 95, 47, 69, 103, 114, 21, 96, 113, 103, 23, 125, 111, 
122, 29, 104, 121, 111, 24, 110, 115, 100, 112, 2, 110, 114, 101, 0, 123, 
108, 120, 10, 102, 122, 109, 8, 131, 148, 128, 242, 158, 130, 149, 240, 139, 
156, 252, 210, 140, 251, 214, 249, 212, 147, 137, 139, 142, 227, 151, 148, 
141, 155, 235, 129, 155, 142, 233, 158, 163, 180, 212, 250, 164, 211, 254, 
209, 236, 208, 229, 245, 166, 234, 229, 241, 255, 233, 241, 248, 242, 191, 
198, 181, 173, 250, 185, 205, 190, 203, 231, 191, 194, 184, 184, 172, 189, 
188, 163, 191, 167, 202, 206, 202, 181, 130, 144, 197, 151, 154, 140, 156, 
140, 150, 157, 145, 210, 171, 169, 217, 201, 158, 221, 169, 226, 151, 187, 
227, 230, 139, 133, 128, 235, 237, 235, 233, 249, 174, 237, 237, 145, 156, 
241, 133, 173, 245, 244, 237, 237, 226, 249, 249, 158, 232, 140, 252, 118, 
88, 2, 1, 3, 16, 119, 13, 18, 14, 25, 15, 123, 12, 13, 13, 114, 4, 97, 16, 
98, 76, 22, 21, 31, 12, 107, 17, 6, 26, 13, 27, 87, 32, 33, 33, 70, 48, 86, 
36, 94, 112, 42, 41, 43, 56, 95, 37, 42, 54, 33, 55, 67, 52, 53, 101, 58, 
107, 57, 77, 101, 61, 60, 56, 85, 48, 72, 89, 67, 86, 66, 48, 73, 74, 25, 
73, 31, 78, 56, 22, 80, 83, 85, 70, 37, 95, 76, 80, 75, 93, 45, 90, 95, 13, 
92, 15, 99, 23, 59, 99, 102, 98, 115, 22, 98, 115, 109, 120, 104, 26, 111, 
108, 114, 100, 49, 112, 118, 29, 117, 1, 33, 121, 120, 124, 105, 12, 116, 
101, 135, 146, 134, 244, 133, 134, 132, 146, 203, 138, 136, 226, 143, 251, 
215, 143, 146, 150, 135, 226, 158, 143, 145, 132, 156, 238, 155, 152, 158, 
136, 221, 156, 194, 208, 202, 202, 211, 211, 255, 167, 170, 174, 191, 218, 
166, 183, 169, 188, 180, 198, 179, 176, 217, 174, 173, 173, 198, 160, 184, 
174, 255, 190, 211, 164, 219, 219, 188, 218, 190, 163, 173, 190, 175, 162, 
192, 174, 160, 161, 204, 218, 130, 210, 208, 198, 151, 214, 187, 178, 161, 
166, 178, 173, 133, 221, 164, 185, 139, 152, 133, 136, 145, 128, 138, 139, 
146, 143, 129, 146, 139, 134, 228, 138, 148, 243, 231, 161, 247, 247, 227, 
180, 251, 148, 159, 130, 131, 149, 136, 166, 0, 123, 100, 104, 125, 98, 109, 
114, 109, 109, 8, 30, 94, 14, 12, 26, 83, 18, 110, 124, 125, 107, 115, 111, 
115, 29, 27, 114, 127, 101, 119, 96, 70, 74, 90, 33, 49, 119, 37, 37, 61, 
106, 41, 66, 79, 85, 71, 73, 95, 90, 54, 50, 89, 44, 44, 47, 50, 85, 66, 84, 
69, 86, 60, 42, 3, 66, 64, 46, 71, 51, 31, 71, 74, 80, 80, 83, 79, 79, 74, 
78, 83, 83, 80, 10, 79, 86, 32, 14, 88, 91, 29, 64, 95, 43, 7, 95, 98, 24, 
19, 121, 99, 118, 17, 102, 107, 106, 104, 126, 122, 122, 16, 108, 1, 107, 
117, 96, 2, 44, 1, 118, 122, 108, 108, 108, 126, 127, 39, 100, 131, 247, 219, 
131, 134, 194, 157, 132, 254, 208, 138, 137, 245, 142, 141, 140, 225, 139, 
149, 128, 205, 226, 151, 250, 129, 131, 130, 145, 247, 241, 224, 157, 181, 
226, 161, 161, 201, 166, 208, 254, 168, 171, 179, 177, 180, 174, 172, 171, 
177, 178, 176, 177, 237, 173, 181, 193, 225, 185, 184, 252, 164, 190, 200, 
230, 192, 195, 187, 219, 199, 179, 159, 199, 202, 174, 210, 214, 207, 206, 
163, 214, 202, 131, 208, 198, 151, 214, 212, 186, 219, 175, 131, 219, 222, 
196, 196, 220, 145, 250, 251, 148, 157, 170, 184, 237, 175, 162, 180, 164, 
180, 174, 165, 169, 250, 131, 243, 250, 155, 238, 236, 237, 239, 253, 251, 
130, 179, 163, 244, 184, 75, 95, 77, 91, 71, 78, 64, 13, 123, 8, 3, 100, 23, 
23, 21, 24, 20, 16, 107, 92, 74, 31, 81, 92, 70, 86, 66, 88, 87, 91, 20, 111, 
39, 40, 77, 56, 62, 61, 49, 35, 41, 64, 84, 83, 38, 68, 74, 81, 57, 94, 43, 
41, 46, 34, 50, 54, 58, 44, 121, 56, 62, 44, 61, 61, 68, 64, 65, 65, 81, 6, 
69, 69, 56, 74, 60, 18, 76, 79, 73, 90, 33, 91, 72, 84, 71, 81, 33, 86, 91, 
52, 65, 65, 70, 95, 75, 28, 99, 99, 15, 96, 18, 60, 102, 101, 115, 115, 112, 
104, 110, 105, 111, 108, 87, 81, 3, 113, 98, 2, 85, 126, 114, 28, 0, 20, 24, 
119, 22, 7, 235, 232, 227, 236, 250, 252, 161, 167, 140, 136, 169, 130, 134, 
234, 229, 241, 249, 243, 152, 248, 240, 230, 232, 245, 251, 253, 247, 188, 
188, 236, 138, 156, 215, 130, 171, 169, 205, 195, 195, 222, 199, 163, 194, 
211, 199, 196, 207, 192, 206, 200, 176, 166, 162, 162, 200, 180, 211, 241, 
227, 254, 250, 226, 224, 240, 202, 179, 177, 179, 206, 140, 131, 130, 144, 
135, 137, 143, 135, 147, 129, 150, 168, 158, 148, 152, 138, 150, 138, 152, 
210, 171, 169, 171, 214, 148, 155, 154, 184, 175, 161, 167, 175, 187, 169, 
190, 128, 134, 150, 132, 138, 139, 139, 132, 158, 143, 148, 241, 146, 144, 
157, 153, 134, 159, 249, 249, 248, 252, 253, 253, 103, 100, 126, 104, 124, 
108, 5, 5, 12, 8, 9, 103, 99, 99, 118, 100, 110, 104, 104, 112, 112, 123, 
112, 52, 17, 19, 119, 116, 121, 122, 113, 97, 88, 66, 75, 41, 72, 90, 66, 
78, 86, 74, 79, 79, 85, 39, 71, 77, 91, 73, 21, 19, 19, 21, 71, 54, 63, 78, 
47, 24, 53, 55, 85, 89, 38, 36, 63, 73, 34, 42, 45, 41, 43, 45, 39, 65, 65, 
76, 67, 69, 53, 41, 88, 94, 83, 88, 92, 50, 34, 54, 34, 37, 55, 56, 38, 38, 
71, 65, 69, 67, 102, 66, 70, 101, 25, 31, 107, 29, 107, 27, 110, 25, 117, 
120, 104, 116, 103, 113, 0, 46, 15, 120, 121, 88, 117, 119, 25, 20, 254, 232, 
224, 137, 237, 227, 237, 254, 241, 234, 227, 129, 233, 247, 225, 247, 251, 
239, 241, 246, 240, 236, 156, 242, 252, 147, 230, 240, 228, 254, 245, 247, 
198, 206, 219, 132, 132, 243, 133, 173, 161, 163, 207, 211, 139, 141, 172, 
217, 193, 179, 167, 163, 197, 193, 192, 198, 206, 200, 205, 237, 190, 168, 
168, 250, 154, 142, 134, 215, 178, 180, 197, 145, 202, 220, 220, 204, 137, 
151, 129, 139, 196, 167, 165, 208, 215, 212, 212, 194, 218, 156, 128, 148, 
152, 222, 220, 202, 235, 226, 225, 149, 147, 230, 197, 237, 225, 142, 129, 
149, 133, 143, 228, 135, 155, 151, 153, 151, 157, 154, 152, 253, 144, 129, 
145, 146, 157, 146, 128, 134, 10, 100, 120, 108, 124, 110, 120, 100, 109, 
109, 115, 1, 28, 42, 46, 12, 55, 49, 99, 103, 99, 17, 23, 52, 17, 19, 125, 
112, 98, 116, 124, 21, 75, 69, 81, 93, 70, 70, 66, 74, 34, 66, 70, 85, 67, 
85, 36, 34, 61, 51, 39, 37, 35, 54, 52, 70, 57, 62, 77, 46, 77, 39, 57, 44, 
68, 54, 67, 64, 47, 45, 63, 54, 35, 1, 19, 39, 47, 63, 63, 35, 22, 20, 23, 
11, 56, 42, 44, 38, 49, 22, 25, 29, 31, 25, 19, 39, 5, 30, 6, 13, 21, 29, 
35, 56, 44, 39, 19, 16, 20, 19, 31, 22, 43, 41, 44, 10, 15, 13, 7, 14, 35, 
33, 28, 30, 17, 12, 24, 58, 205, 154, 152, 236, 246, 255, 247, 232, 218, 211, 
227, 238, 245, 252, 231, 202, 201, 232, 241, 247, 229, 236, 213, 211, 230, 
242, 254, 234, 226, 214, 218, 244, 201, 196, 219, 210, 207, 236, 227, 254, 
195, 208, 201, 207, 221, 198, 247, 236, 244, 218, 204, 216, 208, 196, 221, 
233, 243, 253, 187, 188, 188, 184, 190, 191, 171, 165, 172, 207, 200, 160, 
190, 145, 158, 166, 177, 220, 219, 169, 161, 196, 199, 188, 189, 199, 195, 
179, 185, 193, 207, 180, 164, 207, 186, 163, 200, 213, 224, 144, 134, 140, 
153, 144, 152, 130, 141, 143, 141, 128, 143, 137, 151, 176, 184
};
      for(var id = 0; id < EncodedBytes.Length; id++) EncodedBytes[id] = (byte)(EncodedBytes[id] ^ 170 ^ id);
    }
    #endregion
  }
}
