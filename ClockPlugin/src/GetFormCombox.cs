/*
 * Fills three ComboBoxes for the clock settings with items: installed font family names, font
 * sizes from 7 to 100, and a fixed list of UTC offset labels passed through LanguageManager. Each
 * method appends to the box's existing items and then selects index 0. Calling a method twice on
 * the same box therefore adds its entries a second time. The class keeps no state, so a caller
 * makes one instance and passes in each box to fill.
 */
using System.Windows.Forms;
using Zenrotro.Translation;
using System.Drawing.Text;
using System.Drawing;

namespace ClockPlugin
{
    /// <summary>
    /// Has no fields; every method works only on the ComboBox it is given.
    /// </summary>
    class GetFormCombox
    {
        /// <summary>
        /// Nothing to initialize, because the methods keep no state between calls.
        /// </summary>
        public GetFormCombox()
        {
        }

      

        //设置字体ComBox 的下啦菜单
        public void SetFontComBox(ComboBox FontComBox)
        {
            // Lists the font families installed on this machine when the collection is created.
            InstalledFontCollection fonts = new InstalledFontCollection();
            foreach ( FontFamily fontfamily in fonts.Families)
            {
                // Only the family name string is stored, so the box's SelectedItem is a string
                // rather than a FontFamily.
                FontComBox.Items.Add(fontfamily.Name);
            }
            // If no font was added and the box was empty, index 0 does not exist and setting it
            // throws ArgumentOutOfRangeException.
            FontComBox.SelectedIndex = 0;
        }
        //设置字体大小 ComBox的下啦菜单
        public void SetFontSizeComBox(ComboBox SizeComBox)
        {
            // The loop runs from 7 to 100 inclusive, giving 94 entries. The item at position i is
            // size i + 7, so position 5 holds "12".
            int index = 0;
            for (index = 7; index <= 100; index++)
            {
                // Sizes are stored as text, so reading a size back means parsing the selected
                // string.
                SizeComBox.Items.Add(index.ToString());
            }
            // Selects "7", the smallest size.
            SizeComBox.SelectedIndex = 0;
        }
        /// <summary>
        /// Appends 96 labels in ascending UTC offset order, from UTC-12:00 at position 0 to
        /// UTC+13:00 at position 95. Each label goes through LanguageManager.Instance.Tr under the
        /// "ClockPlugin" context, so the box shows whatever text Tr returns for the current
        /// language. An entry's position depends only on the order of these calls. Inserting or
        /// removing a line shifts the index of every later entry.
        /// </summary>
        public void SetTimeZoneComBox(ComboBox TimeZoneCombox)
        {

            // This first entry is the one that the SelectedIndex = 0 at the end of the method
            // selects.
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-12:00)International Date Line"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-11:00)Coordinated Universal Time"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-10:00)Hawaii"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-09:00)Alaska"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-08:00)Pacific Time"));
            // Several labels share one offset, like the two UTC-08:00 entries here, so an offset
            // alone does not identify a position in the list.
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-08:00)Baja California"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-07:00)Chihuahua,La Paz ,Mazatlan"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-07:00)Mountain Time"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-07:00)Arizona"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-06:00)Guadalajara,Mexico City,Monterrey"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-06:00)Saskatchewan"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-06:00)Central Time"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-06:00)Central America"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin",  "(UTC-05:00)Bogota,Lima,Quito"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-05:00)Eastern Time"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-05:00)Indiana State (East)"));
            // Half-hour offsets such as -04:30 here and -03:30 below sit between the whole-hour
            // groups around them, which keeps the list sorted by offset.
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-04:30)Caracas"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-04:00)Atlantic Time (Canada)"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-04:00)Cuiaba"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-04:00)Georgetown,La Paz,Manaus,San Juan"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-04:00)San Diego"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-04:00)Asuncion"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-03:30)Newfoundland"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-03:00)Brasilia"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-03:00)The Ruo Buenos Aires, Buenos"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-03:00)Greenland"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-03:00)Cayenne,Fota Alvarez"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-03:00)Montevideo"));
            // The labels at UTC-11:00, UTC-02:00, UTC-00:00 and UTC+12:00 reuse the same
            // "Coordinated Universal Time" place text, and only the offset prefix tells them
            // apart.
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-02:00)Coordinated Universal Time"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-02:00)Mid-Atlantic"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-01:00)Cape Verde Islands"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-01:00)Azores"));
            // Three UTC-00:00 entries in a row. The prefix is written with a minus sign, so these
            // keys differ from any "+00:00" text.
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-00:00)Dublin,Edinburgh,Lisbon,London"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-00:00)Monrovia,Reykjavik"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC-00:00)Coordinated Universal Time"));
            // The five UTC+01:00 entries begin here and run through the Central Africa west line.
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+01:00)Amsterdam ,Berlin , Bern, Rome ,Stockholm , Vienna"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+01:00)Belgrade, Bratislava, Budapest, Ljubljana,Brad"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+01:00)Brussels,Copenhagen,Madrid,Paris"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+01:00)Sarajevo,Skopje,Warsaw,Zagreb"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+01:00)Central Africa west"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+02:00)Amman"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+02:00)Beirut"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+02:00)Damascus"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+02:00)Harare,Pretoria"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+02:00)Helsinki,Kip,Riga,Sofia,Tallinn,Vilnius"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+02:00)Cairo"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+02:00)Mins"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+02:00)Windhoek"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+02:00)Athens,Bucharest,Istanbul"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+02:00)Jerusalem"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+03:00)Baghdad"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+03:00)Kuwait,Riyadh"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+03:00)Nairobi"));
            // Tehran at +03:30 sits between the +03:00 group and the +04:00 group that begins with
            // Moscow.
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+03:30)Tehran"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+04:00)Moscow,St. Petersburg,Volgograd"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+04:00)Abu Dhabi,Muscat"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+04:00)Yerevan"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+04:00)Baku"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+04:00)Tbilisi"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+04:00)Port Louis"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+04:30)Kabul"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+05:00)Tashkent)"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+05:00)Islamabad,Karachi"));
            // Two +05:30 entries, followed by Kathmandu at +05:45, the only offset in the list
            // with 45 minutes.
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+05:30)Chennai,Calcutta,Mumbai,New Delhi"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+05:30)Sri Lanka Standard Time"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+05:45)Kathmandu"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+06:00)Yekaterinburg"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+06:00)Astana"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+06:00)Dhaka"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+06:30)Yangon"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+07:00)Novosibirsk"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+07:00)Bangkok,Hanoi,Jakarta"));
            // Six UTC+08:00 entries follow in a row, from this one through Ulan Bator.
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+08:00)The Claes if Yar Intrinsic"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+08:00)Beijing,Chongqing,HongKong,Urumchi"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+08:00)Kuala Lumpur,Singapore"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+08:00)Perth"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+08:00)Taipei"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+08:00)Ulan Bator"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+09:00)Irkutsk"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+09:00)Osaka,Sapporo,Tokyo"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+09:00)Seoul"));
            // Two +09:30 entries sit between the +09:00 and +10:00 groups.
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+09:30)Adelaide"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+09:30)Darwin"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+10:00)Yakutsk"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+10:00)Brisbane"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+10:00)Guam,Port Moresby"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+10:00)Hobart"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+10:00)Canberra,Melbourne,Sydney"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+11:00)Vladivostok"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+11:00)Solomon Islands,New Caledonia"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+12:00)Magadan"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+12:00)Auckland,Wellington"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+12:00)Fiji"));
            // This is the last UTC+12:00 entry, and the two UTC+13:00 entries after it end the
            // list.
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+12:00)Coordinated Universal Time"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+13:00)Nukualofa"));
            TimeZoneCombox.Items.Add(LanguageManager.Instance.Tr("ClockPlugin", "(UTC+13:00)Samoa"));

            // Selects the UTC-12:00 entry. As in the other methods, an empty box would make index
            // 0 invalid, but the 96 additions above guarantee entries exist.
            TimeZoneCombox.SelectedIndex = 0;
        }
    }
}
