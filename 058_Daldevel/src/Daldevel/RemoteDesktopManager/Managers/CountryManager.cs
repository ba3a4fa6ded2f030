/*
 * Builds one shared list of countries, each entry pairing a two-letter code with a display name
 * from BusinessResources, and translates between codes and names. A static constructor fills the
 * list once, before the class is first used. It starts with a placeholder entry that has
 * string.Empty where every other entry has its code, then adds one entry per country. The
 * Countries property hands out that same list instance. GetCountryCode and GetCountryName walk it
 * in order and compare case-insensitively. Both return string.Empty for null or empty input and
 * for no match, so a caller cannot tell those cases apart from the result.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Static holder with no instances: all of its state is the single list below, built by the
    /// static constructor. It is read by the Countries property and by both lookup methods. Any
    /// change made to that list through Countries is therefore seen by every later caller.
    /// </summary>
    public static class CountryManager
    {
        /// <summary>
        /// The readonly modifier only stops the field from being pointed at another list; it does
        /// not stop entries being added, removed or reordered. Countries returns this exact
        /// instance, so such changes by any caller also change what GetCountryCode and
        /// GetCountryName find. Because the lookups return the first match, reordering can change
        /// which entry wins if a name or code ever appears twice.
        /// </summary>
        private static readonly SortableBindingList<CountryInfo> CountryInfoList;

        /// <summary>
        /// The runtime runs a static constructor once, before the first access to any member of the
        /// class, so callers never see a partly filled list. The display names are read from
        /// BusinessResources only here, at that moment. If those resource properties would later
        /// return different text, for example after a culture change, the list and the name lookups
        /// keep the text captured at first use. If anything in here throws, the runtime reports a
        /// TypeInitializationException on this and every later access to the class.
        /// </summary>
        static CountryManager()
        {
            // The placeholder goes first, at index 0, so it heads the list ahead of every country.
            // Its text comes from CountriesPicklistValueInformer, and it has string.Empty in the
            // slot where the other entries carry a two-letter code. GetCountryName can never
            // return this entry, because an empty code exits early. GetCountryCode, given exactly
            // the informer text in any casing, matches this entry and returns whatever code it
            // holds. That result looks the same as its no-match result.
            CountryInfoList = new SortableBindingList<CountryInfo> { new CountryInfo(string.Empty, BusinessResources.CountriesPicklistValueInformer) };
            // These first five countries come before the rest and out of the order that the
            // remaining entries follow. Their position follows only from being added first. They
            // keep this position in the list until something else reorders it, and on any
            // duplicate name or code they would be the ones the lookups return.
            CountryInfoList.Add(new CountryInfo("US", BusinessResources.CountryUnitedStates));
            CountryInfoList.Add(new CountryInfo("DE", BusinessResources.CountryGermany));
            CountryInfoList.Add(new CountryInfo("NL", BusinessResources.CountryNetherlands));
            CountryInfoList.Add(new CountryInfo("CA", BusinessResources.CountryCanada));
            CountryInfoList.Add(new CountryInfo("GB", BusinessResources.CountryUnitedKingdom));
            // From this entry on, the countries follow the order of their resource property names,
            // from Afghanistan through Zimbabwe. Adding a country takes a BusinessResources
            // property for its name plus one Add line here. Where the line goes decides its
            // position in the list, and on a duplicate it decides which entry the lookups return
            // first. Codes are plain literals and are not checked for uniqueness, length or case
            // at this point.
            CountryInfoList.Add(new CountryInfo("AF", BusinessResources.CountryAfghanistan));
            CountryInfoList.Add(new CountryInfo("AX", BusinessResources.CountryAlandIslands));
            CountryInfoList.Add(new CountryInfo("AL", BusinessResources.CountryAlbania));
            CountryInfoList.Add(new CountryInfo("DZ", BusinessResources.CountryAlgeria));
            CountryInfoList.Add(new CountryInfo("AS", BusinessResources.CountryAmericanSamoa));
            CountryInfoList.Add(new CountryInfo("AD", BusinessResources.CountryAndorra));
            CountryInfoList.Add(new CountryInfo("AO", BusinessResources.CountryAngola));
            CountryInfoList.Add(new CountryInfo("AI", BusinessResources.CountryAnguilla));
            CountryInfoList.Add(new CountryInfo("AQ", BusinessResources.CountryAntarctica));
            CountryInfoList.Add(new CountryInfo("AG", BusinessResources.CountryAntiguaAndBarbuda));
            CountryInfoList.Add(new CountryInfo("AR", BusinessResources.CountryArgentina));
            CountryInfoList.Add(new CountryInfo("AM", BusinessResources.CountryArmenia));
            CountryInfoList.Add(new CountryInfo("AW", BusinessResources.CountryAruba));
            CountryInfoList.Add(new CountryInfo("AU", BusinessResources.CountryAustralia));
            CountryInfoList.Add(new CountryInfo("AT", BusinessResources.CountryAustria));
            CountryInfoList.Add(new CountryInfo("AZ", BusinessResources.CountryAzerbaijan));
            CountryInfoList.Add(new CountryInfo("BS", BusinessResources.CountryBahamas));
            CountryInfoList.Add(new CountryInfo("BH", BusinessResources.CountryBahrain));
            CountryInfoList.Add(new CountryInfo("BD", BusinessResources.CountryBangladesh));
            CountryInfoList.Add(new CountryInfo("BB", BusinessResources.CountryBarbados));
            CountryInfoList.Add(new CountryInfo("BY", BusinessResources.CountryBelarus));
            CountryInfoList.Add(new CountryInfo("BE", BusinessResources.CountryBelgium));
            CountryInfoList.Add(new CountryInfo("BZ", BusinessResources.CountryBelize));
            CountryInfoList.Add(new CountryInfo("BJ", BusinessResources.CountryBenin));
            CountryInfoList.Add(new CountryInfo("BM", BusinessResources.CountryBermuda));
            CountryInfoList.Add(new CountryInfo("BT", BusinessResources.CountryBhutan));
            CountryInfoList.Add(new CountryInfo("BO", BusinessResources.CountryBolivia));
            CountryInfoList.Add(new CountryInfo("BA", BusinessResources.CountryBosniaAndHerzegovina));
            CountryInfoList.Add(new CountryInfo("BW", BusinessResources.CountryBotswana));
            CountryInfoList.Add(new CountryInfo("BV", BusinessResources.CountryBouvetIsland));
            CountryInfoList.Add(new CountryInfo("BR", BusinessResources.CountryBrazil));
            CountryInfoList.Add(new CountryInfo("IO", BusinessResources.CountryBritishIndianOceanTerritory));
            CountryInfoList.Add(new CountryInfo("BN", BusinessResources.CountryBruneiDarussalam));
            CountryInfoList.Add(new CountryInfo("BG", BusinessResources.CountryBulgaria));
            CountryInfoList.Add(new CountryInfo("BF", BusinessResources.CountryBurkinaFaso));
            CountryInfoList.Add(new CountryInfo("BI", BusinessResources.CountryBurundi));
            CountryInfoList.Add(new CountryInfo("KH", BusinessResources.CountryCambodia));
            CountryInfoList.Add(new CountryInfo("CM", BusinessResources.CountryCameroon));
            CountryInfoList.Add(new CountryInfo("CV", BusinessResources.CountryCapeVerde));
            CountryInfoList.Add(new CountryInfo("KY", BusinessResources.CountryCaymanIslands));
            CountryInfoList.Add(new CountryInfo("CF", BusinessResources.CountryCentralAfricanRepublic));
            CountryInfoList.Add(new CountryInfo("TD", BusinessResources.CountryChad));
            CountryInfoList.Add(new CountryInfo("CL", BusinessResources.CountryChile));
            CountryInfoList.Add(new CountryInfo("CN", BusinessResources.CountryChina));
            CountryInfoList.Add(new CountryInfo("CX", BusinessResources.CountryChristmasIsland));
            CountryInfoList.Add(new CountryInfo("CC", BusinessResources.CountryCocoskeelingIslands));
            CountryInfoList.Add(new CountryInfo("CO", BusinessResources.CountryColombia));
            CountryInfoList.Add(new CountryInfo("KM", BusinessResources.CountryComoros));
            CountryInfoList.Add(new CountryInfo("CD", BusinessResources.CountryCongo));
            CountryInfoList.Add(new CountryInfo("CG", BusinessResources.CountryCongoRepublic));
            CountryInfoList.Add(new CountryInfo("CK", BusinessResources.CountryCookIslands));
            CountryInfoList.Add(new CountryInfo("CR", BusinessResources.CountryCosta_Rica));
            CountryInfoList.Add(new CountryInfo("CI", BusinessResources.CountryCoteIvoire));
            CountryInfoList.Add(new CountryInfo("HR", BusinessResources.CountryCroatia));
            CountryInfoList.Add(new CountryInfo("CU", BusinessResources.CountryCuba));
            CountryInfoList.Add(new CountryInfo("CY", BusinessResources.CountryCyprus));
            CountryInfoList.Add(new CountryInfo("CZ", BusinessResources.CountryCzechRepublic));
            CountryInfoList.Add(new CountryInfo("DK", BusinessResources.CountryDenmark));
            CountryInfoList.Add(new CountryInfo("DJ", BusinessResources.CountryDjibouti));
            CountryInfoList.Add(new CountryInfo("DM", BusinessResources.CountryDominica));
            CountryInfoList.Add(new CountryInfo("DO", BusinessResources.CountryDominicanRepublic));
            CountryInfoList.Add(new CountryInfo("EC", BusinessResources.CountryEcuador));
            CountryInfoList.Add(new CountryInfo("EG", BusinessResources.CountryEgypt));
            CountryInfoList.Add(new CountryInfo("SV", BusinessResources.CountryElSalvador));
            CountryInfoList.Add(new CountryInfo("GQ", BusinessResources.CountryEquatorialGuinea));
            CountryInfoList.Add(new CountryInfo("ER", BusinessResources.CountryEritrea));
            CountryInfoList.Add(new CountryInfo("EE", BusinessResources.CountryEstonia));
            CountryInfoList.Add(new CountryInfo("ET", BusinessResources.CountryEthiopia));
            CountryInfoList.Add(new CountryInfo("FK", BusinessResources.CountryFalklandIslandsMalvinas));
            CountryInfoList.Add(new CountryInfo("FO", BusinessResources.CountryFaroeIslands));
            CountryInfoList.Add(new CountryInfo("FJ", BusinessResources.CountryFiji));
            CountryInfoList.Add(new CountryInfo("FI", BusinessResources.CountryFinland));
            CountryInfoList.Add(new CountryInfo("FR", BusinessResources.CountryFrance));
            CountryInfoList.Add(new CountryInfo("GF", BusinessResources.CountryFrenchGuiana));
            CountryInfoList.Add(new CountryInfo("PF", BusinessResources.CountryFrenchPolynesia));
            CountryInfoList.Add(new CountryInfo("TF", BusinessResources.CountryFrenchSouthernTerritories));
            CountryInfoList.Add(new CountryInfo("GA", BusinessResources.CountryGabon));
            CountryInfoList.Add(new CountryInfo("GM", BusinessResources.CountryGambia));
            CountryInfoList.Add(new CountryInfo("GE", BusinessResources.CountryGeorgia));
            CountryInfoList.Add(new CountryInfo("GH", BusinessResources.CountryGhana));
            CountryInfoList.Add(new CountryInfo("GI", BusinessResources.CountryGibraltar));
            CountryInfoList.Add(new CountryInfo("GR", BusinessResources.CountryGreece));
            CountryInfoList.Add(new CountryInfo("GL", BusinessResources.CountryGreenland));
            CountryInfoList.Add(new CountryInfo("GD", BusinessResources.CountryGrenada));
            CountryInfoList.Add(new CountryInfo("GP", BusinessResources.CountryGuadeloupe));
            CountryInfoList.Add(new CountryInfo("GU", BusinessResources.CountryGuam));
            CountryInfoList.Add(new CountryInfo("GT", BusinessResources.CountryGuatemala));
            CountryInfoList.Add(new CountryInfo("GG", BusinessResources.CountryGuernsey));
            CountryInfoList.Add(new CountryInfo("GN", BusinessResources.CountryGuinea));
            CountryInfoList.Add(new CountryInfo("GW", BusinessResources.CountryGuineaBissau));
            CountryInfoList.Add(new CountryInfo("GY", BusinessResources.CountryGuyana));
            CountryInfoList.Add(new CountryInfo("HT", BusinessResources.CountryHaiti));
            CountryInfoList.Add(new CountryInfo("HM", BusinessResources.CountryHeardIslandAndMcdonaldIslands));
            CountryInfoList.Add(new CountryInfo("HN", BusinessResources.CountryHonduras));
            CountryInfoList.Add(new CountryInfo("HK", BusinessResources.CountryHongKong));
            CountryInfoList.Add(new CountryInfo("HU", BusinessResources.CountryHungary));
            CountryInfoList.Add(new CountryInfo("IS", BusinessResources.CountryIceland));
            CountryInfoList.Add(new CountryInfo("IN", BusinessResources.CountryIndia));
            CountryInfoList.Add(new CountryInfo("ID", BusinessResources.CountryIndonesia));
            CountryInfoList.Add(new CountryInfo("IR", BusinessResources.CountryIranIslamicRepublicOf));
            CountryInfoList.Add(new CountryInfo("IQ", BusinessResources.CountryIraq));
            CountryInfoList.Add(new CountryInfo("IE", BusinessResources.CountryIreland));
            CountryInfoList.Add(new CountryInfo("IM", BusinessResources.CountryIsleOfMan));
            CountryInfoList.Add(new CountryInfo("IL", BusinessResources.CountryIsrael));
            CountryInfoList.Add(new CountryInfo("IT", BusinessResources.CountryItaly));
            CountryInfoList.Add(new CountryInfo("JM", BusinessResources.CountryJamaica));
            CountryInfoList.Add(new CountryInfo("JP", BusinessResources.CountryJapan));
            CountryInfoList.Add(new CountryInfo("JE", BusinessResources.CountryJersey));
            CountryInfoList.Add(new CountryInfo("JO", BusinessResources.CountryJordan));
            CountryInfoList.Add(new CountryInfo("KZ", BusinessResources.CountryKazakhstan));
            CountryInfoList.Add(new CountryInfo("KE", BusinessResources.CountryKenya));
            CountryInfoList.Add(new CountryInfo("KI", BusinessResources.CountryKiribati));
            CountryInfoList.Add(new CountryInfo("KP", BusinessResources.CountryKoreaDemocraticPeopleRepublicOf));
            CountryInfoList.Add(new CountryInfo("KR", BusinessResources.CountryKoreaRepublicOf));
            CountryInfoList.Add(new CountryInfo("KW", BusinessResources.CountryKuwait));
            CountryInfoList.Add(new CountryInfo("KG", BusinessResources.CountryKyrgyzstan));
            CountryInfoList.Add(new CountryInfo("LA", BusinessResources.CountryLaoPeopleDemocraticRepublic));
            CountryInfoList.Add(new CountryInfo("LV", BusinessResources.CountryLatvia));
            CountryInfoList.Add(new CountryInfo("LB", BusinessResources.CountryLebanon));
            CountryInfoList.Add(new CountryInfo("LS", BusinessResources.CountryLesotho));
            CountryInfoList.Add(new CountryInfo("LR", BusinessResources.CountryLiberia));
            CountryInfoList.Add(new CountryInfo("LY", BusinessResources.CountryLibyanArabJamahiriya));
            CountryInfoList.Add(new CountryInfo("LI", BusinessResources.CountryLiechtenstein));
            CountryInfoList.Add(new CountryInfo("LT", BusinessResources.CountryLithuania));
            CountryInfoList.Add(new CountryInfo("LU", BusinessResources.CountryLuxembourg));
            CountryInfoList.Add(new CountryInfo("MO", BusinessResources.CountryMacao));
            CountryInfoList.Add(new CountryInfo("MK", BusinessResources.CountryMacedoniaTheFormerYugoslavRepublicOf));
            CountryInfoList.Add(new CountryInfo("MG", BusinessResources.CountryMadagascar));
            CountryInfoList.Add(new CountryInfo("MW", BusinessResources.CountryMalawi));
            CountryInfoList.Add(new CountryInfo("MY", BusinessResources.CountryMalaysia));
            CountryInfoList.Add(new CountryInfo("MV", BusinessResources.CountryMaldives));
            CountryInfoList.Add(new CountryInfo("ML", BusinessResources.CountryMali));
            CountryInfoList.Add(new CountryInfo("MT", BusinessResources.CountryMalta));
            CountryInfoList.Add(new CountryInfo("MH", BusinessResources.CountryMarshallIslands));
            CountryInfoList.Add(new CountryInfo("MQ", BusinessResources.CountryMartinique));
            CountryInfoList.Add(new CountryInfo("MR", BusinessResources.CountryMauritania));
            CountryInfoList.Add(new CountryInfo("MU", BusinessResources.CountryMauritius));
            CountryInfoList.Add(new CountryInfo("YT", BusinessResources.CountryMayotte));
            CountryInfoList.Add(new CountryInfo("MX", BusinessResources.CountryMexico));
            CountryInfoList.Add(new CountryInfo("FM", BusinessResources.CountryMicronesiaFederatedStatesOf));
            CountryInfoList.Add(new CountryInfo("MD", BusinessResources.CountryMoldova));
            CountryInfoList.Add(new CountryInfo("MC", BusinessResources.CountryMonaco));
            CountryInfoList.Add(new CountryInfo("MN", BusinessResources.CountryMongolia));
            CountryInfoList.Add(new CountryInfo("ME", BusinessResources.CountryMontenegro));
            CountryInfoList.Add(new CountryInfo("MS", BusinessResources.CountryMontserrat));
            CountryInfoList.Add(new CountryInfo("MA", BusinessResources.CountryMorocco));
            CountryInfoList.Add(new CountryInfo("MZ", BusinessResources.CountryMozambique));
            CountryInfoList.Add(new CountryInfo("MM", BusinessResources.CountryMyanmar));
            CountryInfoList.Add(new CountryInfo("NA", BusinessResources.CountryNamibia));
            CountryInfoList.Add(new CountryInfo("NR", BusinessResources.CountryNauru));
            CountryInfoList.Add(new CountryInfo("NP", BusinessResources.CountryNepal));
            CountryInfoList.Add(new CountryInfo("AN", BusinessResources.CountryNetherlandsAntilles));
            CountryInfoList.Add(new CountryInfo("NC", BusinessResources.CountryNewCaledonia));
            CountryInfoList.Add(new CountryInfo("NZ", BusinessResources.CountryNewZealand));
            CountryInfoList.Add(new CountryInfo("NI", BusinessResources.CountryNicaragua));
            CountryInfoList.Add(new CountryInfo("NE", BusinessResources.CountryNiger));
            CountryInfoList.Add(new CountryInfo("NG", BusinessResources.CountryNigeria));
            CountryInfoList.Add(new CountryInfo("NU", BusinessResources.CountryNiue));
            CountryInfoList.Add(new CountryInfo("NF", BusinessResources.CountryNorfolkIsland));
            CountryInfoList.Add(new CountryInfo("MP", BusinessResources.CountryNorthernMarianaIslands));
            CountryInfoList.Add(new CountryInfo("NO", BusinessResources.CountryNorway));
            CountryInfoList.Add(new CountryInfo("OM", BusinessResources.CountryOman));
            CountryInfoList.Add(new CountryInfo("PK", BusinessResources.CountryPakistan));
            CountryInfoList.Add(new CountryInfo("PW", BusinessResources.CountryPalau));
            CountryInfoList.Add(new CountryInfo("PS", BusinessResources.CountryPalestinianTerritoryOccupied));
            CountryInfoList.Add(new CountryInfo("PA", BusinessResources.CountryPanama));
            CountryInfoList.Add(new CountryInfo("PG", BusinessResources.CountryPapuaNewGuinea));
            CountryInfoList.Add(new CountryInfo("PY", BusinessResources.CountryParaguay));
            CountryInfoList.Add(new CountryInfo("PE", BusinessResources.CountryPeru));
            CountryInfoList.Add(new CountryInfo("PH", BusinessResources.CountryPhilippines));
            CountryInfoList.Add(new CountryInfo("PN", BusinessResources.CountryPitcairn));
            CountryInfoList.Add(new CountryInfo("PL", BusinessResources.CountryPoland));
            CountryInfoList.Add(new CountryInfo("PT", BusinessResources.CountryPortugal));
            CountryInfoList.Add(new CountryInfo("PR", BusinessResources.CountryPuertoRico));
            CountryInfoList.Add(new CountryInfo("QA", BusinessResources.CountryQatar));
            CountryInfoList.Add(new CountryInfo("RE", BusinessResources.CountryReunion));
            CountryInfoList.Add(new CountryInfo("RO", BusinessResources.CountryRomania));
            CountryInfoList.Add(new CountryInfo("RU", BusinessResources.CountryRussia));
            CountryInfoList.Add(new CountryInfo("RW", BusinessResources.CountryRwanda));
            CountryInfoList.Add(new CountryInfo("BL", BusinessResources.CountrySaintBarthelemy));
            CountryInfoList.Add(new CountryInfo("SH", BusinessResources.CountrySaintHelena));
            CountryInfoList.Add(new CountryInfo("KN", BusinessResources.CountrySaintKittsAndNevis));
            CountryInfoList.Add(new CountryInfo("LC", BusinessResources.CountrySaintLucia));
            CountryInfoList.Add(new CountryInfo("MF", BusinessResources.CountrySaintMartin));
            CountryInfoList.Add(new CountryInfo("PM", BusinessResources.CountrySaintPierreAndMiquelon));
            CountryInfoList.Add(new CountryInfo("VC", BusinessResources.CountrySaintVincentAndTheGrenadines));
            CountryInfoList.Add(new CountryInfo("WS", BusinessResources.CountrySamoa));
            CountryInfoList.Add(new CountryInfo("SM", BusinessResources.CountrySanMarino));
            CountryInfoList.Add(new CountryInfo("ST", BusinessResources.CountrySaoTomeAndPrincipe));
            CountryInfoList.Add(new CountryInfo("SA", BusinessResources.CountrySaudiArabia));
            CountryInfoList.Add(new CountryInfo("SN", BusinessResources.CountrySenegal));
            CountryInfoList.Add(new CountryInfo("RS", BusinessResources.CountrySerbia));
            CountryInfoList.Add(new CountryInfo("SC", BusinessResources.CountrySeychelles));
            CountryInfoList.Add(new CountryInfo("SL", BusinessResources.CountrySierraLeone));
            CountryInfoList.Add(new CountryInfo("SG", BusinessResources.CountrySingapore));
            CountryInfoList.Add(new CountryInfo("SK", BusinessResources.CountrySlovakia));
            CountryInfoList.Add(new CountryInfo("SI", BusinessResources.CountrySlovenia));
            CountryInfoList.Add(new CountryInfo("SB", BusinessResources.CountrySolomonIslands));
            CountryInfoList.Add(new CountryInfo("SO", BusinessResources.CountrySomalia));
            CountryInfoList.Add(new CountryInfo("ZA", BusinessResources.CountrySouthAfrica));
            CountryInfoList.Add(new CountryInfo("GS", BusinessResources.CountrySouthGeorgiaAndTheSouthSandwichIslands));
            CountryInfoList.Add(new CountryInfo("ES", BusinessResources.CountrySpain));
            CountryInfoList.Add(new CountryInfo("LK", BusinessResources.CountrySriLanka));
            CountryInfoList.Add(new CountryInfo("SD", BusinessResources.CountrySudan));
            CountryInfoList.Add(new CountryInfo("SR", BusinessResources.CountrySuriname));
            CountryInfoList.Add(new CountryInfo("SJ", BusinessResources.CountrySvalbardAndJanMayen));
            CountryInfoList.Add(new CountryInfo("SZ", BusinessResources.CountrySwaziland));
            CountryInfoList.Add(new CountryInfo("SE", BusinessResources.CountrySweden));
            CountryInfoList.Add(new CountryInfo("CH", BusinessResources.CountrySwitzerland));
            CountryInfoList.Add(new CountryInfo("SY", BusinessResources.CountrySyrianArabRepublic));
            CountryInfoList.Add(new CountryInfo("TW", BusinessResources.CountryTaiwan));
            CountryInfoList.Add(new CountryInfo("TJ", BusinessResources.CountryTajikistan));
            CountryInfoList.Add(new CountryInfo("TZ", BusinessResources.CountryTanzaniaUnitedRepublicOf));
            CountryInfoList.Add(new CountryInfo("TH", BusinessResources.CountryThailand));
            CountryInfoList.Add(new CountryInfo("TL", BusinessResources.CountryTimorLeste));
            CountryInfoList.Add(new CountryInfo("TG", BusinessResources.CountryTogo));
            CountryInfoList.Add(new CountryInfo("TK", BusinessResources.CountryTokelau));
            CountryInfoList.Add(new CountryInfo("TO", BusinessResources.CountryTonga));
            CountryInfoList.Add(new CountryInfo("TT", BusinessResources.CountryTrinidadAndTobago));
            CountryInfoList.Add(new CountryInfo("TN", BusinessResources.CountryTunisia));
            CountryInfoList.Add(new CountryInfo("TR", BusinessResources.CountryTurkey));
            CountryInfoList.Add(new CountryInfo("TM", BusinessResources.CountryTurkmenistan));
            CountryInfoList.Add(new CountryInfo("TC", BusinessResources.CountryTurksAndCaicosIslands));
            CountryInfoList.Add(new CountryInfo("TV", BusinessResources.CountryTuvalu));
            CountryInfoList.Add(new CountryInfo("UG", BusinessResources.CountryUganda));
            CountryInfoList.Add(new CountryInfo("UA", BusinessResources.CountryUkraine));
            CountryInfoList.Add(new CountryInfo("AE", BusinessResources.CountryUnitedArabEmirates));
            CountryInfoList.Add(new CountryInfo("UM", BusinessResources.CountryUnitedStatesMinorOutlyingIslands));
            CountryInfoList.Add(new CountryInfo("UY", BusinessResources.CountryUruguay));
            CountryInfoList.Add(new CountryInfo("UZ", BusinessResources.CountryUzbekistan));
            CountryInfoList.Add(new CountryInfo("VU", BusinessResources.CountryVanuatu));
            CountryInfoList.Add(new CountryInfo("VA", BusinessResources.CountryVaticanCityState));
            CountryInfoList.Add(new CountryInfo("VE", BusinessResources.CountryVenezuela));
            CountryInfoList.Add(new CountryInfo("VN", BusinessResources.CountryVietNam));
            CountryInfoList.Add(new CountryInfo("VG", BusinessResources.CountryVirginIslandsBritish));
            CountryInfoList.Add(new CountryInfo("VI", BusinessResources.CountryVirginIslandsUs));
            CountryInfoList.Add(new CountryInfo("WF", BusinessResources.CountryWallisAndFutuna));
            CountryInfoList.Add(new CountryInfo("EH", BusinessResources.CountryWesternSahara));
            CountryInfoList.Add(new CountryInfo("YE", BusinessResources.CountryYemen));
            CountryInfoList.Add(new CountryInfo("ZM", BusinessResources.CountryZambia));
            CountryInfoList.Add(new CountryInfo("ZW", BusinessResources.CountryZimbabwe));
        }

        /// <summary>
        /// Returns the live list itself, not a copy: edits made through this property change the
        /// shared data used by both lookup methods. The list holds 247 entries as built by the
        /// static constructor: the placeholder plus 246 countries.
        /// </summary>
        public static SortableBindingList<CountryInfo> Countries => CountryInfoList;

        /// <summary>
        /// Looks up the code for a display name by a linear scan of Countries. It returns the first
        /// entry whose name matches ignoring case, or string.Empty. The comparison is against the
        /// resource text captured when the class initialized, so the input must be that same text,
        /// not a different spelling or a translation of it.
        /// </summary>
        public static string GetCountryCode(string countryName)
        {
            // Guards the countryName.ToUpper() call in the loop. A null argument would otherwise
            // raise a NullReferenceException on the first comparison. An empty argument simply
            // returns early. A whitespace-only string is not caught here: it is scanned like any
            // other input and returns string.Empty unless some entry's name upper-cases to the
            // same text.
            if(string.IsNullOrEmpty(countryName))
            {
                return string.Empty;
            }

            // Walks the entries in their current list order and stops at the first match. So an
            // unmatched name costs one comparison per entry, 247 with the list as built. Each
            // comparison creates two new upper-cased strings.
            foreach (var i in Countries)
            {
                // Both sides are upper-cased before comparing, which makes the match ignore case.
                // For example, if the Germany resource text is "Germany", then an input of
                // "germany" and that text both become "GERMANY", the test passes, and the loop
                // returns the code stored with that entry. ToUpper without arguments uses the
                // current culture's casing rules, so the result of upper-casing can depend on that
                // culture. Leading or trailing spaces are not trimmed, so " Germany" would not
                // match.
                if (i.CountryName.ToUpper() == countryName.ToUpper())
                    return i.CountryCode;
            }
            // Reached when no entry matched, including when the list has been emptied through
            // Countries. The same string.Empty is returned for null or empty input, so callers
            // wanting to tell "unknown name" from "no name given" must check the argument
            // themselves.
            return string.Empty;
        }

        /// <summary>
        /// Reverse of GetCountryCode: finds the display name for a code by scanning Countries in
        /// order. It returns the first entry whose code matches ignoring case, or string.Empty when
        /// none does. The name returned is the resource text captured when the class initialized.
        /// </summary>
        public static string GetCountryName(string countryCode)
        {
            // Besides stopping the countryCode.ToUpper() call from throwing on null, this early
            // return means an empty code never reaches the loop. So the placeholder entry, whose
            // code slot holds string.Empty, is never matched by this method. Callers get
            // string.Empty instead of the informer text for an empty or missing code.
            if (string.IsNullOrEmpty(countryCode))
            {
                return string.Empty;
            }

            // Same linear, first-match-wins scan as in GetCountryCode. It takes one comparison per
            // entry for an unknown code, and an upper-cased copy of both strings for each
            // comparison. Length is not checked, so a three-letter input is scanned in full and
            // simply fails to match any two-letter entry.
            foreach (var i in Countries)
            {
                // Upper-casing both sides makes codes match in any case. For example, "de" becomes
                // "DE", equals the upper-cased code of the entry added with "DE", and the loop
                // returns that entry's name text. For the placeholder, CountryCode.ToUpper() would
                // compare an empty code, but empty input never gets here. Surrounding spaces are
                // not trimmed, so "de " fails to match.
                if (i.CountryCode.ToUpper() == countryCode.ToUpper())
                    return i.CountryName;
            }

            // Reached when no entry's code matches, for example an unlisted two-letter code or a
            // longer string. This result is the same as for null or empty input, so callers cannot
            // tell an unknown code from a missing one by the return value.
            return string.Empty;
        }
    }
}
