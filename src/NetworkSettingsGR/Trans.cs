/*
 * Translates English interface strings into Greek using a table parsed from the embedded text
 * block. On its first call, the Tr extension method checks Program.gr_lang to decide whether init
 * should fill translateList; after that, calls only read the table. Each line holds an English key
 * and its Greek text separated by '@'. When Greek is off, strings pass through unchanged; when it
 * is on, strings missing from the table come back with a T_ prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetworkSettingsGR.Dialogs;

namespace NetworkSettingsGR
{
    public static class Trans
    {
        //language file
        private static bool fileLoaded = false;

        //translate list
        private static Dictionary<string, string> translateList = new Dictionary<string, string>();

        //english text
        private const string tr_text = @"
Network settings - DCR@Ρυθμίσεις δικτύου - DCR
Network settings - Norma@Ρυθμίσεις δικτύου - Norma
Password@σύνθημα
Gateway@Δρομολογητή
DNS address@Διεύθυνση DNS
Subnet mask@Υποδικτύου
IP address@διεύθυνση IP
DHCP@DHCP
Scanning@Ερευνα
Username@Όνομα χρήστη
Signal@Σήμα
APN@APN
Supported modules@Υποστηριζόμενες ενότητες
Bluetooth - No@Bluetooth - Όχι
LAN - No@LAN - Όχι
WiFi@WiFi
Language@Γλώσσα
Baud@Baud
Port@Port
Device:@Συσκευή:
ZFP Settings@Ρυθμίσεις ZFP
Auto close socket@Αυτόματη πρίζα
Communication@Επικοινωνία
Save@Αποθηκεύσετε
Read@Ανάγνωση
LAN / WiFi password@LAN / WiFi σύνθημα
Network Settings@Ρυθμίσεις δικτύου
Test@Δοκιμή
(cannot be changed)@(δεν μπορεί να αλλάξει)
TCP port@TCP port
Wi-Fi settings@Wi-Fi pυθμίσεις
Network name (SSID)@Όνομα δικτύου (SSID)
Bluetooth settings@Ρυθμίσεις Bluetooth
Allow communication@Επιτρέψτε την επικοινωνία
Unpair@Αποσύνδεση
Bluetooth Password@Bluetooth σύνθημα
GPRS settings@Ρυθμίσεις GPRS
Version: @Εκδοχή: 
Searching..@Ερευνητικός..
Searching for Fiscal Device@Αναζήτηση Φορολογικής Συσκευής
Device: @Συσκευή:
LAN - Yes@LAN - Ναί
WiFi - Yes@WiFi - Ναί
Bluetooth - Yes@Bluetooth - Ναί
Please connect a fiscal device!@Συνδέστε μια φορολογική συσκευή!
Attention@Προσοχή
Fiscal device missing@Η φορολογική συσκευή λείπει
Saving..@Οικονομία..
Saving information to the fiscal device@Αποθήκευση πληροφοριών στη φορολογική συσκευή.
Saving information to the fiscal device.@Αποθήκευση πληροφοριών στη φορολογική συσκευή.
Testing..@Δοκιμές ...
Testing LAN Module@Δοκιμή LAN
Testing Wi-Fi Module@Δοκιμή WiFi
Saving information in the fiscal device@Εξοικονόμηση πληροφοριών στη φορολογική συσκευή
Please enter valid network name and password!@Εισαγάγετε έγκυρο όνομα δικτύου και κωδικό πρόσβασης!
Scanning Wi-Fi Networks@Σάρωση δικτύων Wi-Fi
Scanning Wi-Fi Networks. Result will print on the fiscal device@Σάρωση δικτύων Wi-Fi. Το αποτέλεσμα θα εκτυπωθεί στη φορολογική συσκευή
Testing Bluetooth. Result will print on the fiscal device@Δοκιμή Bluetooth. Το αποτέλεσμα θα εκτυπωθεί στη φορολογική συσκευή
Unpairing..@Αδιάφορη ...
Unpairing all connected devices.@Αποσυνδέστε όλες τις συνδεδεμένες συσκευές.
Testing GPRS. Result will print on the fiscal device@Δοκιμή GPRS. Το αποτέλεσμα θα εκτυπωθεί στη φορολογική συσκευή
Scan@σάρωση
Modules@Ενότητες
The program needs to restart, do you wish to continue?@Το πρόγραμμα πρέπει να ξεκινήσει ξανά, θέλετε να συνεχίσετε?
Language:@Γλώσσα:
Register@μητρώο
Register in tax agency@Εγγραφείτε στο φορολογικό γραφείο
Manufacturer's AES Key@Κλειδί AES του κατασκευαστή
VAT Number@ΑΦΜ
Communication Log@Ημερολόγιο επικοινωνίας
Reading..@ανάγνωση..
Reading communication log@Ανάγνωση αρχείου καταγραφής επικοινωνίας
The VAT number should be 9 symbols@Ο αριθμός ΦΠΑ πρέπει να είναι 9 σύμβολα
The AES Key should be 64 symbols.@Το κλειδί AES θα πρέπει να είναι 64 σύμβολα.
Registered@Εγγεγραμμένος
Server Address@Διεύθυνση διακομιστή
Please enter server address, AES Key and VAT Number!@Πληκτρολογήστε τη διεύθυνση του διακομιστή, το κλειδί AES και τον αριθμό ΦΠΑ!
Confirm@Επιβεβαιώνω
Cancel@Ματαίωση
Please enter AES Key and VAT Number!@Εισαγάγετε το κλειδί AES και τον αριθμό ΦΠΑ!
Wi-Fi@Wi-Fi
LAN@LAN
(seconds)@(δευτερολέπτων)
Interface@Διεπαφή
LAN/Wi-Fi Autostart@LAN/Wi-Fi Αυτόματη εκκίνηση
Tax Server Address@Διεύθυνση Φορολογικού Διακομιστή
QR Code Server Address@Διεύθυνση διακομιστή κωδικού QR
AES Key Server Address@Διεύθυνση διακομιστή κλειδιού AES
EFTPOS MAC Key Server Address@Διεύθυνση διακομιστή EFTPOS MAC Key
No Password@Κωδικός σύνθημα
Server addresses@Διευθύνσεις διακομιστή
Error@Λάθος
Information@Πληροφορίες
Network settings are not supported!@Οι ρυθμίσεις δικτύου δεν υποστηρίζονται!
Registration...@Εγγραφή...
Sending request to the server...@Αποστολή αιτήματος στον διακομιστή...
The result will be printed on the fiscal device.@Το αποτέλεσμα θα εκτυπωθεί στη φορολογική συσκευή.
Saving network settings.@Αποθήκευση ρυθμίσεων δικτύου.
Please wait...@Περιμενετε...
Reading FP's network settings@Ανάγνωση των ρυθμίσεων δικτύου του FP
Communication AES Key@Κλειδί AES επικοινωνίας
Communication AES Key - readonly@Κλειδί AES επικοινωνίας - μόνο για ανάγνωση
Scanning for devices...@Σάρωση για συσκευές...
Click here to copy the communication log to the clipboard.@Κάντε κλικ εδώ για να αντιγράψετε το αρχείο καταγραφής επικοινωνίας στο πρόχειρο.
Communication log saved successfully.@Το αρχείο καταγραφής επικοινωνίας αποθηκεύτηκε με επιτυχία.
The communication log is empty.@Το αρχείο καταγραφής επικοινωνίας είναι κενό.
Date and time@Ημερομηνία και ώρα
Message@Μήνυμα
Searching a device...@Αναζήτηση συσκευής...
Searching a device on:@Αναζήτηση συσκευής στο:
Stop@Να σταματήσει
Terminating operation...@Τερματισμός λειτουργίας...
Device found at@Η συσκευή βρέθηκε στο
Device not found.@Η φορολογική συσκευή δεν βρέθηκε.
Serial Port@Σειριακή θύρα
Port Speed@Ταχύτητα
Invalid XML type@Μη έγκυρος τύπος XML
Import network settings@Φόρτωση ρυθμίσεων δικτύου από το αρχείο
Export network settings@Αποθηκεύστε τις ρυθμίσεις δικτύου στο αρχείο
Save communication log@Αποθήκευση αρχείου καταγραφής επικοινωνίας
Find a device@Βρείτε μια συσκευή
Reading communication log@Ανάγνωση αρχείου καταγραφής επικοινωνίας
Do you confirm registration with VAT number@Επιβεβαιώνετε την εγγραφή σας με ΑΦΜ
Only numbers is allowed!@Επιτρέπονται μόνο αριθμοί!
Please enter VAT Number!@Εισαγάγετε ΑΦΜ!
Confirmation of the VAT number@Επιβεβαίωση του ΑΦΜ
No LAN or WiFi module detected!@Δεν εντοπίστηκε μονάδα LAN ή WiFi!
There is no programmed VAT number.@Δεν υπάρχει προγραμματισμένος ΑΦΜ.
VAT number and Communication AES Key@ΑΦΜ και Κλειδί AES Επικοινωνίας
AES Key@Κλειδί AES
Please enter AES Key!@Εισαγάγετε το κλειδί AES!
Enter AES Key@Εισαγάγετε το κλειδί AES
'{0}' is required field!@Το πεδίο '{0}' είναι υποχρεωτικό!
Enter an '{0}'@Εισαγάγετε ένα '{0}'
ECR does not support LAN. WiFi module will be selected for communication.@Το ECR δεν υποστηρίζει LAN. Η μονάδα WiFi θα επιλεγεί για επικοινωνία.
ECR does not support WiFi. LAN module will be selected for communication.@Το ECR δεν υποστηρίζει WiFi. Η μονάδα LAN θα επιλεγεί για επικοινωνία.
The device does not support LAN!@Η συσκευή δεν υποστηρίζει LAN!
The device does not support WiFi!@Η συσκευή δεν υποστηρίζει WiFi!
?@";

        /// <summary>
        /// Parses tr_text into translateList, one entry per line, skipping lines that start with //
        /// or ;, a line of six asterisks, and empty lines. Progress and the number of added entries
        /// are written to the console.
        /// </summary>
        public static void init()
        {
            int lines_count = 0;

            try
            {
                Console.WriteLine(new string('-', 70));
                Console.WriteLine(" - Parsing Translate file...");

                //split by
                var tokens = tr_text.Split('\n');

                //go thru all lines in the file
                foreach (string line in tokens)
                {
                    //handle comments
                    if (line.StartsWith("//") || line.StartsWith(";")) continue;

                    //handle empty
                    if (line=="******" || String.IsNullOrEmpty(line)) continue;

                    //get token
                    var tags = line.Split('@');


                    // The key is the text before the first '@' and the value the text after the
                    // last one, so "Save@Αποθηκεύσετε" maps "Save" to "Αποθηκεύσετε", and the
                    // final "?@" line maps "?" to an empty value. Because the block is split on
                    // '\n' only, a trailing '\r' stays in the value, which is why Tr removes it.
                    var before = tags.First();
                    var after = tags.Last();

                    // Duplicate keys keep their first value; the repeated "Reading communication
                    // log" line adds nothing. The inner catch logs the error and moves on, so one
                    // failing line does not stop the rest.
                    try
                    {
                        //detect duplicates
                        if (translateList.ContainsKey(before)) continue;

                        //add to the list
                        translateList.Add(before, after);
                        // Counts only entries actually added, so a second init call would report
                        // zero because every key is already present.
                        lines_count++;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("TR ERROR: " + e.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure outside the per-line handler is reported through Helper.Err and ends
                // parsing, but the entries added before it remain in the table.
                Helper.Err(ex);
            }
            finally
            {
                // Runs after an error as well, so the count is always printed.
                Console.WriteLine("- Translate file parsed. Count: {0}", lines_count);
                Console.WriteLine(new string('-', 70));
            }
        }


        /// <summary>
        /// fileLoaded is set on the first call whether or not Greek is selected. The table is
        /// therefore built at most once through this method, and only if Program.gr_lang was true
        /// at that first call. Null or empty input is returned as is, and found values have every
        /// '\r' removed.
        /// </summary>
        public static string Tr(this string str)
        {
            //load language file
            if (!fileLoaded)
            {
                //greek interface?
                if (Program.gr_lang)
                {
                    init();
                }

                //set file loaded flag
                fileLoaded = true;
            }
            
            //nothing to translate
            if (!Program.gr_lang || String.IsNullOrEmpty(str)) return str;

            //if text exists return translated
            if (translateList.ContainsKey(str)) return translateList[str].Replace("\r", "");

            // With Greek on, an unknown key comes back prefixed: "Foo".Tr() returns "T_Foo", so
            // text missing from the table shows up as such in the interface.
            return "T_" + str;
        }        
    }
}
