/*
 * Holds one safety-logic configuration and protects it with a checksum. A new instance starts with
 * default units, auxiliary outputs, interlocks and muting settings, and another constructor
 * upgrades an older object in place. UpdateHashCode builds canonical strings from the object's own
 * values and stores their MD5 hex hashes in serialized members. ValidHashCode later rebuilds
 * matching strings from the saved XML file and compares them with those stored hashes. Both sides
 * must concatenate the same values in the same order and format, under the same temporarily
 * switched thread culture, or no saved file will verify.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;

namespace SF_C20
{
    #region UserLogic
    /// <summary>
    /// ユーザーロジックのデータを格納する構造体
    /// </summary>
    [DataContract]
    public class UserLogic
    {
        /// <summary>
        /// Members enter the hash strings through ToString, so renaming one changes the hash of
        /// every file that uses it; the declaration order sets each member's numeric value.
        /// </summary>
        public enum AuxiliaryOutputs
        {
            Out1PositiveLogic = 0,
            Out1NegativeLogic,
            Out2PositiveLogic,
            Out2NegativeLogic,
            A,
            B,
            C,
            D,
            E,
            F,
            G,
            ResetTrigger,
            Lockout,
            MutingOutput,
            IN1,
            IN2,
            IN3,
            IN4,
            IN5,
            IN6,
            IN7,
            IN8, 
            NoOutput
        }


        /// <summary>
        /// InterLocks1 and InterLocks2 share two member names but start from different zero
        /// members, so the two enums cannot be used in place of each other.
        /// </summary>
        public enum InterLocks1
        {
            AllReset_Manual = 0,
            PartialReset_Manual,
            PartialReset_Auto
        }

        public enum InterLocks2
        {
            AllReset_Auto = 0,
            PartialReset_Manual,
            PartialReset_Auto
        }

        /// <summary>
        /// RunProgStatus holds one of these values, but it is neither serialized nor hashed.
        /// </summary>
        public enum RunProg
        {
            Run_light = 0,
            Run_flashing,
            Prog_light,
            Prog_flashing
        }

        /// <summary>
        /// Builds the default configuration: four input units, three control units, two output
        /// units, five auxiliary outputs and two reset units, each filled with a fresh object.
        /// </summary>
        public UserLogic()
        {
            this.InputUnit = new InputUnit[4];
            this.ControlUnit = new ControlUnit[3];
            this.OutputUnit = new OutputUnit[2];
            // Exactly five slots are created, and both MakeHashCode variants walk all of them, so
            // changing this length changes every hash.
            this.AuxiliarOutput = new AuxiliaryOutputs[5];
            this.Interlock1 = InterLocks1.AllReset_Manual;
            this.Interlock2 = InterLocks2.AllReset_Auto;
            this.ResetUnit = new ResetUnit[2];


            for (int i = 0; i < this.InputUnit.Length; i++)
            {
                this.InputUnit[i] = new InputUnit();
            }

            for (int i = 0; i < this.ControlUnit.Length; i++)
            {
                this.ControlUnit[i] = new ControlUnit();
            }

            for (int i = 0; i < this.OutputUnit.Length; i++)
            {
                this.OutputUnit[i] = new OutputUnit();
            }

            for (int i = 0; i < this.ResetUnit.Length; i++)
            {
                this.ResetUnit[i] = new ResetUnit();
            }


            // Default assignment of the five auxiliary output slots, kept in this order because
            // the hash string lists them by index.
            this.AuxiliarOutput[0] = AuxiliaryOutputs.Out1NegativeLogic;
            this.AuxiliarOutput[1] = AuxiliaryOutputs.Out2NegativeLogic;
            this.AuxiliarOutput[2] = AuxiliaryOutputs.ResetTrigger;
            this.AuxiliarOutput[3] = AuxiliaryOutputs.Lockout;
            this.AuxiliarOutput[4] = AuxiliaryOutputs.MutingOutput;

            this.Interlock1 = InterLocks1.AllReset_Manual;
            this.Interlock2 = InterLocks2.AllReset_Auto;

            // The parallel muting instance takes an extra decimal argument that the sequential one
            // does not; MakeHashCode_New later reads ParallelMuting.MutingExitTime, which the
            // sequential instance never contributes.
            this.ParallelMuting = new Muting(3, 5940, 60, Muting.MutingInputConditions.NoPriority, 0.0m);
            this.SeqMuting = new Muting(288000, 5940, 60, Muting.MutingInputConditions.NoPriority);

            // The state and selection arrays are runtime-only values with no DataMember, so they
            // are neither saved nor hashed.
            this.AuxiliaryOutputState = new bool[5];
            this.InterlockState = new bool[2];
            this.InterlockSelect = new bool[2];

            for (int i = 0; i < this.AuxiliaryOutputState.Length; i++)
            {
                this.AuxiliaryOutputState[i] = false;
            }
            for (int i = 0; i < this.InterlockState.Length; i++)
            {
                this.InterlockState[i] = false;
            }
            for (int i = 0; i < this.InterlockSelect.Length; i++)
            {
                this.InterlockSelect[i] = false;
            }

            // DateTimes records when this object was built; it is not serialized or hashed.
            this.DateTimes = System.DateTime.Now;
            this.ProgramVersion = string.Empty;
            this.ControlLogicNumber = 0;
            this.SerialNumber = string.Empty;
            this.RunProgStatus = RunProg.Run_light;
            this.DeviceCode = string.Empty;

            // The leading space is part of the stored value, and because LogicCustomer feeds the
            // new hash it has to be reproduced character for character.
            this.LogicCustomer = " 0";
            this.LogicComment = string.Empty;


            // Records the file version of the running assembly. A non-null FileVersion makes
            // ValidHashCode check the newer culture-specific hashes instead of the legacy one.
            System.Diagnostics.FileVersionInfo ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            this.FileVersion = ver.FileVersion;
        }




        /// <summary>
        /// コピー
        /// </summary>
        public UserLogic(UserLogic ul)
        {
            // Rebuilds every array at its fixed size and then copies from ul by index, so ul's
            // arrays must be at least as long as these or an IndexOutOfRangeException follows.
            this.InputUnit = new InputUnit[4];
            this.ControlUnit = new ControlUnit[3];
            this.OutputUnit = new OutputUnit[2];
            this.AuxiliarOutput = new AuxiliaryOutputs[5];
            // These interlock defaults are replaced by the values copied from ul further down.
            this.Interlock1 = InterLocks1.AllReset_Manual;
            this.Interlock2 = InterLocks2.AllReset_Auto;
            this.ResetUnit = new ResetUnit[2];

            // Each unit is copied through its own copy constructor, so later changes to ul's units
            // do not reach this copy through shared references.
            for (int i = 0; i < this.InputUnit.Length; i++)
            {
                this.InputUnit[i] = new InputUnit(ul.InputUnit[i]);
            }

            for (int i = 0; i < this.ControlUnit.Length; i++)
            {
                this.ControlUnit[i] = new ControlUnit(ul.ControlUnit[i]);
            }

            for (int i = 0; i < this.OutputUnit.Length; i++)
            {
                this.OutputUnit[i] = new OutputUnit(ul.OutputUnit[i]);
            }

            // The enum values are copied one at a time into a new array, so the two objects never
            // share an array.
            for (int i = 0; i < this.AuxiliarOutput.Length; i++)
            {
                this.AuxiliarOutput[i] = ul.AuxiliarOutput[i];
            }

            this.Interlock1 = ul.Interlock1;
            this.Interlock2 = ul.Interlock2;

            // Both muting objects are copied through Muting's copy constructor; the flat muting
            // fields that follow are copied as well, because the legacy hash reads them.
            this.ParallelMuting = new Muting(ul.ParallelMuting);
            this.SeqMuting = new Muting(ul.SeqMuting);
            this.MutingSensorMaxTimeDiff = ul.MutingSensorMaxTimeDiff;
            this.MutingSensorMaxValidTime = ul.MutingSensorMaxValidTime;
            this.OverrideMaxValidTime = ul.OverrideMaxValidTime;
            this.MutingInputCondition = ul.MutingInputCondition;

            // Runtime-only members such as the flags, DateTimes and the state arrays are not
            // copied; they keep their default values.
            this.LogicCustomer = ul.LogicCustomer;
            this.LogicComment = ul.LogicComment;
            this.FileVersion = ul.FileVersion;
        }


        /// <summary>
        /// 後方互換性コンストラクタ（Ver = 1）
        /// </summary>
        /// <param name="ul"></param>
        /// <param name="ver"></param>
        public UserLogic(UserLogic ul, double ver)
        {
            // Only objects of format version below 2 are changed, and the change is made to the
            // passed ul itself. Version 2 or later leaves ul untouched. The sketch: ver 1 gets
            // zero filters, rebuilt muting objects and the current FileVersion; ver 2 passes
            // straight through.
            if (ver < 2)
            {
                for (int i = 0; i < ul.InputUnit.Length; i++)
                {
                    // Two-element filter arrays are created and zeroed because MakeHashCode_New
                    // iterates them, so they must not be null.
                    ul.InputUnit[i].FilterData_ONOFF = new decimal[2];
                    ul.InputUnit[i].FilterData_OFFON = new decimal[2];
                    for (int j = 0; j < ul.InputUnit[i].FilterData_OFFON.Length; j++)
                    {
                        ul.InputUnit[i].FilterData_OFFON[j] = 0;
                        ul.InputUnit[i].FilterData_ONOFF[j] = 0;
                    }

                }

                // The nested muting objects are rebuilt from the flat muting fields the older
                // format stored, with the parallel instance's extra decimal set to zero.
                ul.ParallelMuting = new Muting(ul.MutingSensorMaxTimeDiff, ul.MutingSensorMaxValidTime, ul.OverrideMaxValidTime, ul.MutingInputCondition, 0.0m);
                ul.SeqMuting = new Muting(ul.MutingSensorMaxTimeDiff, ul.MutingSensorMaxValidTime, ul.OverrideMaxValidTime, ul.MutingInputCondition);

                // These lines give the upgraded object the same customer, comment and file-version
                // defaults that a new instance gets.
                ul.LogicCustomer = " 0";
                ul.LogicComment = string.Empty;
                // Setting FileVersion here moves the upgraded object from the legacy hash check to
                // the newer ones in ValidHashCode.
                System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                ul.FileVersion = fileVersionInfo.FileVersion;

            }
        }


        /// <summary>
        /// Only members marked DataMember are written by the DataContract serializer, and
        /// ReadHashCodeData looks up elements by these same property names.
        /// </summary>
        [DataMember]
        public InputUnit[]      InputUnit       { set; get; }
        [DataMember]
        public ControlUnit[]    ControlUnit     { set; get; }
        [DataMember]
        public OutputUnit[]     OutputUnit      { set; get; }
        [DataMember]
        public AuxiliaryOutputs[] AuxiliarOutput { set; get; }
        [DataMember]
        public InterLocks1      Interlock1      { set; get; }
        [DataMember]
        public InterLocks2      Interlock2      { set; get; }
        /// <summary>
        /// ResetUnit has no DataMember, so it is not saved. After deserialization it stays null,
        /// because the DataContract serializer does not run constructors.
        /// </summary>
        public ResetUnit[]      ResetUnit       { set; get; }
        [DataMember]
        public Muting           ParallelMuting  { set; get; }
        [DataMember]
        public Muting           SeqMuting { set; get; }
        /// <summary>
        /// These flat muting fields are part of both hash strings and also serve as the source when
        /// an older object is upgraded.
        /// </summary>
        [DataMember]
        public short            MutingSensorMaxTimeDiff { set; get; }    
        [DataMember]
        public short            MutingSensorMaxValidTime { set; get; }
        [DataMember]
        public short            OverrideMaxValidTime { set; get; }
        [DataMember]
        public Muting.MutingInputConditions MutingInputCondition { set; get; }

        /// <summary>
        /// The flags from here down are not serialized; after a load they start at their type
        /// defaults.
        /// </summary>
        public bool             MutingExitFlag { set; get; }
        public bool             MutingOnFlag { set; get; }
        public bool             OverrideOnFlag { set; get; }
        public bool             ResetFlag { set; get; }
        public bool             TimeOutFlag { set; get; }

        /// <summary>
        /// DateTimes through HoldOff are runtime-only values and take no part in any hash.
        /// </summary>
        public System.DateTime  DateTimes { set; get; }
        public string           ProgramVersion { set; get; }

        public short            ControlLogicNumber { set; get; }
        public string           SerialNumber { set; get; }
        public RunProg          RunProgStatus { set; get; }
        public string           DeviceCode { set; get; }
        public bool[]           AuxiliaryOutputState { set; get; }
        public bool[]           InterlockState { set; get; }
        public bool[]           InterlockSelect { set; get; }

        public bool             SpecialFlag { set; get; }
        public bool             HoldOff { set; get; }

        /// <summary>
        /// LogicCustomer, LogicComment and FileVersion go into the new hash both as object values
        /// and as raw XML text, so their saved text must match the in-memory strings exactly.
        /// </summary>
        [DataMember]
        public string LogicCustomer { set; get; }
        [DataMember]
        public string LogicComment { set; get; }

        /// <summary>
        /// A file whose XML has no FileVersion element deserializes with this value null, and
        /// ValidHashCode uses that null to choose the legacy check.
        /// </summary>
        [DataMember]
        public string FileVersion   { set; get; }


        #region Hashcode

        /// <summary>
        /// Holds the legacy hash of MakeHashCode, taken under the culture that is current when
        /// UpdateHashCode runs. A private DataMember is still serialized.
        /// </summary>
        [DataMember]
        private string HashCode { set; get; }

        /// <summary>
        /// Holds the hash of MakeHashCode_New taken under fr-FR, where the decimal separator is a
        /// comma.
        /// </summary>
        [DataMember]
        private string HashCode_newComma { set; get; }

        /// <summary>
        /// Holds the hash of MakeHashCode_New taken under ja-JP, where the decimal separator is a
        /// period.
        /// </summary>
        [DataMember]
        private string HashCode_newPeriod { set; get; }

        
        /// <summary>
        /// ハッシュコードを計算
        /// </summary>
        public void UpdateHashCode()
        {
            // Fills all three stored hashes; call it before saving so the written hashes match the
            // written values.
            string currentLang = string.Empty;
            // The legacy hash is taken before any culture switch, so it follows the user's current
            // number format.
            string check = this.MakeHashCode();
            this.HashCode = this.HashData(check); 
            // In "Auto" mode the current culture name is kept so it can be restored; otherwise the
            // configured language is restored by name at the end.
            if (SF_C20.Properties.Settings.Default.Language == "Auto")
            {
                currentLang = System.Globalization.CultureInfo.CurrentCulture.Name;
            }


            // Formatting under fr-FR turns a value such as 1.5 into "1,50" with the "0.00" format,
            // and ja-JP later gives "1.50". Storing both hashes lets a file verify whichever
            // separator convention it matches.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            check = this.MakeHashCode_New();
            this.HashCode_newComma = this.HashData(check);

            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ja-JP");
            check = this.MakeHashCode_New();
            this.HashCode_newPeriod = this.HashData(check);




            // Puts the thread culture back, because the switches above change number formatting
            // for the whole thread.
            if (SF_C20.Properties.Settings.Default.Language == "Auto")
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(currentLang);
            }
            else
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(SF_C20.Properties.Settings.Default.Language);
            }
        }


        /// <summary>
        /// ハッシュコードが有効か確認
        /// </summary>
        public bool ValidHashCode(string filePath)
        {
            // Reads the file twice, once under each culture, and compares the results with the
            // stored hashes; it returns false unless one of them matches.
            string checkComma = string.Empty;

            string checkPeriod = string.Empty;

            string currentLang = string.Empty;

            bool check = false;

            // Same culture-restoration scheme as UpdateHashCode; the finally block below applies
            // it even when reading or parsing throws.
            if (SF_C20.Properties.Settings.Default.Language == "Auto")
            {
                currentLang = System.Globalization.CultureInfo.CurrentCulture.Name;
            }


            // The culture is restored also when the file can't be read.
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
                checkComma = ReadHashCodeData(filePath);

                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ja-JP");
                checkPeriod = ReadHashCodeData(filePath);
            }
            finally
            {
                if (SF_C20.Properties.Settings.Default.Language == "Auto")
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(currentLang);
                }
                else
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(SF_C20.Properties.Settings.Default.Language);
                }
            }


            // Null FileVersion means the object came from an older file, so only the legacy hash
            // is compared. Both culture strings are tried, because that hash was taken under
            // whatever culture was active then.
            if (this.FileVersion == null)
            {
                // Either match is enough. A legacy hash taken on a comma-separator system matches
                // checkComma, and one taken on a period-separator system matches checkPeriod.
                if (this.HashCode == this.HashData(checkComma) || this.HashCode == this.HashData(checkPeriod)) check = true;
            }
            else
            {
                // Each stored new hash is paired with the string read under its own culture; for
                // example, newComma is compared only with checkComma.
                if (this.HashCode_newComma == this.HashData(checkComma) || this.HashCode_newPeriod == this.HashData(checkPeriod)) check = true;
            }

            return check;
        }


        /// <summary>
        /// 文字列のハッシュ化
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string HashData(string data)
        {
            // The string is encoded as UTF-8 before hashing, so non-ASCII comment text hashes by
            // its UTF-8 bytes.
            byte[] byteValue = System.Text.Encoding.UTF8.GetBytes(data);
            byte[] bsTemp;
            using (var md5Crypt = new System.Security.Cryptography.MD5CryptoServiceProvider())
            {
                bsTemp = md5Crypt.ComputeHash(byteValue);
                md5Crypt.Clear();
            }

            // BitConverter gives uppercase hex pairs joined by hyphens, such as "AB-01-FF".
            // Lowercasing and removing the hyphens gives "ab01ff", and a 16-byte MD5 result always
            // becomes 32 characters.
            return BitConverter.ToString(bsTemp).ToLower().Replace("-", "");
        }


        private string ReadHashCodeData(string filePath)
        {
            // Rebuilds, from the saved XML text, the same string that MakeHashCode_New (or
            // MakeHashCode for legacy files) builds from the object. It formats numbers under
            // whatever thread culture the caller has set.
            System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
            System.Xml.XmlElement root;
            string strlog = string.Empty;

            // With no resolver, no external resources are fetched while the document loads.
            xml.XmlResolver = null;
            // A comment or customer code of spaces only is part of the hash, so it is kept.
            xml.PreserveWhitespace = true;
            // Load throws for a missing or malformed file; ValidHashCode does not catch that, so
            // the exception reaches its caller after the culture is restored.
            xml.Load(filePath);
            root = xml.DocumentElement;
            // Returns an empty string when the document has no root element.
            if (root == null)
            {
                return string.Empty;
            }

            // GetElementsByTagName searches all descendants. The outer loop therefore matches both
            // the array element and each item element named InputUnit, but only the array element
            // has InputUnit descendants, so each unit is visited once.
            foreach (System.Xml.XmlElement list in root.GetElementsByTagName("InputUnit"))
            {
                foreach (System.Xml.XmlElement inputUnit in list.GetElementsByTagName("InputUnit"))
                {
                    #region InputUnit
                    {
                        string value;

                        // Each child of Input adds its first child's text, in document order,
                        // which has to follow the object's index order of Input.
                        foreach (System.Xml.XmlElement input in inputUnit.GetElementsByTagName("Input"))
                        {
                            for(int i = 0; i < input.ChildNodes.Count; i++)
                            {
                                // For legacy files the text is lowercased and title-cased under
                                // the current culture; newer files use the text exactly as stored.
                                if (this.FileVersion == null)
                                {
                                    System.Globalization.TextInfo ti = System.Globalization.CultureInfo.CurrentCulture.TextInfo;
                                    strlog += ti.ToTitleCase(input.ChildNodes[i].FirstChild.Value.ToLower());
                                }
                                else
                                {
                                    strlog += input.ChildNodes[i].FirstChild.Value;

                                }
                                
                            }
                        }

                        // strlog is passed by reference, so the Control element's text goes
                        // straight into the string being built.
                        SF_C20.Common.XmlUtil.GetValue(inputUnit, "Control", ref strlog);

                        value = string.Empty;
                        SF_C20.Common.XmlUtil.GetValue(inputUnit, "SafetyInputDiscrepancyTime", ref value);
                        // The value is parsed invariantly and then printed under the current
                        // culture. For example, "0.5" becomes "0,5" under fr-FR, matching how the
                        // object side formats it.
                        strlog += double.Parse(value, System.Globalization.CultureInfo.InvariantCulture).ToString();

                        foreach (System.Xml.XmlElement filter in inputUnit.GetElementsByTagName("FilterData_ONOFF"))
                        {
                            for (int i = 0; i < filter.ChildNodes.Count; i++)
                            {
                                string value2 = filter.ChildNodes[i].FirstChild.Value;
                                // "F2" yields the same text as the object side's "0.00" for these
                                // values; for example, 3 becomes "3.00" under ja-JP and "3,00"
                                // under fr-FR.
                                strlog += double.Parse(value2, System.Globalization.CultureInfo.InvariantCulture).ToString("F2");
                            }
                        }

                        foreach (System.Xml.XmlElement filter in inputUnit.GetElementsByTagName("FilterData_OFFON"))
                        {
                            for (int i = 0; i < filter.ChildNodes.Count; i++)
                            {
                                string value2 = filter.ChildNodes[i].FirstChild.Value;
                                strlog += double.Parse(value2, System.Globalization.CultureInfo.InvariantCulture).ToString("F2");
                            }
                        }



                    }
                    #endregion
                }
            }


            // Uses the same descendant-search pattern as the input units; control units add only
            // input text and Control, with no numeric values.
            foreach (System.Xml.XmlElement list in root.GetElementsByTagName("ControlUnit"))
            {
                foreach (System.Xml.XmlElement controlUnit in list.GetElementsByTagName("ControlUnit"))
                {
                    #region ControlUnit

                    foreach (System.Xml.XmlElement input in controlUnit.GetElementsByTagName("Input"))
                    {
                        for (int i = 0; i < input.ChildNodes.Count; i++)
                        {
                            if (this.FileVersion == null)
                            {
                                System.Globalization.TextInfo ti = System.Globalization.CultureInfo.CurrentCulture.TextInfo;
                                strlog += ti.ToTitleCase(input.ChildNodes[i].FirstChild.Value);
                            }
                            else
                            {
                                strlog += input.ChildNodes[i].FirstChild.Value;
                            }
                        }
                    }

                    SF_C20.Common.XmlUtil.GetValue(controlUnit, "Control", ref strlog);


                    #endregion
                }
            }

            // Output units add input text followed by OffDelayTime and then OnDelayTime, the same
            // order MakeHashCode_New uses.
            foreach (System.Xml.XmlElement list in root.GetElementsByTagName("OutputUnit"))
            {
                foreach (System.Xml.XmlElement outputUnit in list.GetElementsByTagName("OutputUnit"))
                {
                    #region OutputUnit
                    {
                        string value;

                        foreach (System.Xml.XmlElement input in outputUnit.GetElementsByTagName("Input"))
                        {
                            for (int i = 0; i < input.ChildNodes.Count; i++)
                            {
                                if (this.FileVersion == null)
                                {
                                    System.Globalization.TextInfo ti = System.Globalization.CultureInfo.CurrentCulture.TextInfo;
                                    strlog += ti.ToTitleCase(input.ChildNodes[i].FirstChild.Value);
                                }
                                else
                                {
                                    strlog += input.ChildNodes[i].FirstChild.Value;
                                }
                            }
                        }


                        value = string.Empty;
                        SF_C20.Common.XmlUtil.GetValue(outputUnit, "OffDelayTime", ref value);
                        // This uses plain ToString without a format, matching the object side's
                        // unformatted ToString for the delay times.
                        strlog += double.Parse(value, System.Globalization.CultureInfo.InvariantCulture).ToString();

                        value = string.Empty;
                        SF_C20.Common.XmlUtil.GetValue(outputUnit, "OnDelayTime", ref value);
                        strlog += double.Parse(value, System.Globalization.CultureInfo.InvariantCulture).ToString();
                    }
                    #endregion



                }
            }


            // The children are the auxiliary output names in index order, added as stored text to
            // match AuxiliarOutput[i].ToString().
            foreach (System.Xml.XmlElement list in root.GetElementsByTagName("AuxiliarOutput"))
            {
                #region AuxiliarOutput
                {
                    for (int i = 0; i < list.ChildNodes.Count; i++)
                    {
                        strlog += list.ChildNodes[i].FirstChild.Value;
                    }
                }
                #endregion
            }


            #region System & Others

            // These six values follow the same order as the "System & Others" block of both
            // MakeHashCode variants; reordering either side breaks verification for every saved
            // file.
            SF_C20.Common.XmlUtil.GetValue(root, "Interlock1", ref strlog);
            SF_C20.Common.XmlUtil.GetValue(root, "Interlock2", ref strlog);
            SF_C20.Common.XmlUtil.GetValue(root, "MutingInputCondition", ref strlog);
            SF_C20.Common.XmlUtil.GetValue(root, "MutingSensorMaxTimeDiff", ref strlog);
            SF_C20.Common.XmlUtil.GetValue(root, "MutingSensorMaxValidTime", ref strlog);
            SF_C20.Common.XmlUtil.GetValue(root, "OverrideMaxValidTime", ref strlog);


            // Sequential muting adds four values and parallel muting adds five. This mirrors
            // MakeHashCode_New, which writes SeqMuting before ParallelMuting.
            foreach (System.Xml.XmlElement list in root.GetElementsByTagName("SeqMuting"))
            {
                SF_C20.Common.XmlUtil.GetValue(list, "MutingInputCondition", ref strlog);
                SF_C20.Common.XmlUtil.GetValue(list, "MutingSensorMaxTimeDiff", ref strlog);
                SF_C20.Common.XmlUtil.GetValue(list, "MutingSensorMaxValidTime", ref strlog);
                SF_C20.Common.XmlUtil.GetValue(list, "OverrideMaxValidTime", ref strlog);
            }
            foreach (System.Xml.XmlElement list in root.GetElementsByTagName("ParallelMuting"))
            {
                SF_C20.Common.XmlUtil.GetValue(list, "MutingInputCondition", ref strlog);
                SF_C20.Common.XmlUtil.GetValue(list, "MutingSensorMaxTimeDiff", ref strlog);
                SF_C20.Common.XmlUtil.GetValue(list, "MutingSensorMaxValidTime", ref strlog);

                // A missing or empty MutingExitTime adds nothing, so a file without that element
                // is read as if the value were not there.
                string value = string.Empty;
                SF_C20.Common.XmlUtil.GetValue(list, "MutingExitTime", ref value);
                // When present, the value is printed with one decimal place, matching "0.0" on the
                // object side; for example, 2.5 becomes "2,5" under fr-FR.
                if (value != string.Empty)
                {
                    strlog += double.Parse(value, System.Globalization.CultureInfo.InvariantCulture).ToString("F1");
                }

                SF_C20.Common.XmlUtil.GetValue(list, "OverrideMaxValidTime", ref strlog);
            }


            #region Customer, comment and file version

            // Customer, comment and file version are appended as raw text and must match the
            // strings that MakeHashCode_New appends unchanged.
            SF_C20.Common.XmlUtil.GetValue(root, "LogicCustomer", ref strlog);
            SF_C20.Common.XmlUtil.GetValue(root, "LogicComment", ref strlog);
            SF_C20.Common.XmlUtil.GetValue(root, "FileVersion", ref strlog);
            #endregion



            #endregion






            return strlog;
        }

        /// <summary>
        /// ハッシュ用の文字列を作成
        /// </summary>
        private string MakeHashCode()
        {
            // Builds the legacy string, which leaves out filters, both muting objects, customer,
            // comment and file version. It uses the culture that is current when called.
            string str = string.Empty;

            #region InputUnit
            // Concatenation has no separators, so each unit's input names, Control and discrepancy
            // time follow one another directly.
            for (int i = 0; i < this.InputUnit.Length; i++)
            {
                for (int j = 0; j < this.InputUnit[i].Input.Length; j++)
                {
                    str += this.InputUnit[i].Input[j].ToString();
                }
                str += this.InputUnit[i].Control.ToString();
                str += this.InputUnit[i].SafetyInputDiscrepancyTime.ToString();
            }
            #endregion InputUnit


            #region ControlUnit
            for (int i = 0; i < this.ControlUnit.Length; i++)
            {
                for (int j = 0; j < this.ControlUnit[i].Input.Length; j++)
                {
                    str += this.ControlUnit[i].Input[j].ToString();
                }
                str += this.ControlUnit[i].Control.ToString();
            }
            #endregion ControlUnit


            #region OutputUnit
            for (int i = 0; i < this.OutputUnit.Length; i++)
            {
                for (int j = 0; j < this.OutputUnit[i].Input.Length; j++)
                {
                    str += this.OutputUnit[i].Input[j].ToString();
                }
                str += this.OutputUnit[i].OffDelayTime.ToString();
                str += this.OutputUnit[i].OnDelayTime.ToString();
            }
            #endregion OutputUnit


            #region AuxiliarOutput
            // All five auxiliary output names are appended by index.
            for (int i = 0; i < this.AuxiliarOutput.Length; i++)
            {
                str += this.AuxiliarOutput[i].ToString();
            }
            #endregion AuxiliarOutput



            #region System & Others
            str += this.Interlock1.ToString();
            str += this.Interlock2.ToString();
            str += this.MutingInputCondition.ToString();
            str += this.MutingSensorMaxTimeDiff.ToString();
            str += this.MutingSensorMaxValidTime.ToString();
            str += this.OverrideMaxValidTime.ToString();
            #endregion System & Others


            return str;
        }


        private string MakeHashCode_New()
        {
            // Builds the current string. Its order and formats must stay in step with
            // ReadHashCodeData, or saved files will fail to verify.
            string str = string.Empty;

            #region InputUnit
            for (int i = 0; i < this.InputUnit.Length; i++)
            {

                for (int j = 0; j < this.InputUnit[i].Input.Length; j++)
                {
                    // Only unit input names are lowercased; Control values and auxiliary output
                    // names keep their ToString casing.
                    str += this.InputUnit[i].Input[j].ToString().ToLower();
                }
                str += this.InputUnit[i].Control.ToString();
                str += this.InputUnit[i].SafetyInputDiscrepancyTime.ToString();

                // Filters are written with two decimals under the current culture, so 0 becomes
                // "0.00" or "0,00" depending on the switched culture.
                for (int j = 0; j < this.InputUnit[i].FilterData_ONOFF.Length; j++)
                {
                    str += this.InputUnit[i].FilterData_ONOFF[j].ToString("0.00");
                }

                for (int j = 0; j < this.InputUnit[i].FilterData_OFFON.Length; j++)
                {
                    str += this.InputUnit[i].FilterData_OFFON[j].ToString("0.00");
                }



            }
            #endregion InputUnit


            #region ControlUnit
            for (int i = 0; i < this.ControlUnit.Length; i++)
            {
                for (int j = 0; j < this.ControlUnit[i].Input.Length; j++)
                {
                    str += this.ControlUnit[i].Input[j].ToString().ToLower();
                }
                str += this.ControlUnit[i].Control.ToString();
            }
            #endregion ControlUnit


            #region OutputUnit
            for (int i = 0; i < this.OutputUnit.Length; i++)
            {
                for (int j = 0; j < this.OutputUnit[i].Input.Length; j++)
                {
                    str += this.OutputUnit[i].Input[j].ToString().ToLower();
                }
                str += this.OutputUnit[i].OffDelayTime.ToString();
                str += this.OutputUnit[i].OnDelayTime.ToString();
            }
            #endregion OutputUnit


            #region AuxiliarOutput
            for (int i = 0; i < this.AuxiliarOutput.Length; i++)
            {
                str += this.AuxiliarOutput[i].ToString();
            }
            #endregion AuxiliarOutput



            #region System & Others
            str += this.Interlock1.ToString();
            str += this.Interlock2.ToString();
            str += this.MutingInputCondition.ToString();
            str += this.MutingSensorMaxTimeDiff.ToString();
            str += this.MutingSensorMaxValidTime.ToString();
            str += this.OverrideMaxValidTime.ToString();


            // MutingData
            str += this.SeqMuting.MutingInputCondition.ToString();
            // The muting values that follow are written as plain ToString, matching the
            // unformatted text ReadHashCodeData copies from the file.
            str += this.SeqMuting.MutingSensorMaxTimeDiff.ToString();
            str += this.SeqMuting.MutingSensorMaxValidTime.ToString();
            str += this.SeqMuting.OverrideMaxValidTime.ToString();

            // Parallel muting also adds MutingExitTime, between MutingSensorMaxValidTime and
            // OverrideMaxValidTime, in the same position the reader uses.
            str += this.ParallelMuting.MutingInputCondition.ToString();
            str += this.ParallelMuting.MutingSensorMaxTimeDiff.ToString();
            str += this.ParallelMuting.MutingSensorMaxValidTime.ToString();
            // The exit time is always formatted, even when it is zero, while the reader adds it
            // only if the element exists.
            str += this.ParallelMuting.MutingExitTime.ToString("0.0");
            str += this.ParallelMuting.OverrideMaxValidTime.ToString();
 
            #endregion System & Others

            #region Customer, comment and file version
            // Adding a null string appends nothing in C#, so a null customer or comment adds no
            // text.
            str += this.LogicCustomer;
            str += this.LogicComment;
            // FileVersion is part of the hash, so the version recorded at save time has to match
            // the stored text when the file is verified.
            str += this.FileVersion;
            #endregion


            return str;
        }

        #endregion Hashcode
    }
    #endregion UserLogic
}
