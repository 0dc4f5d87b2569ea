/*
 * Routes scanned plasma-bag codes to one of six output channels or a reject path, and queues a box
 * binding for each bag sorted with a known group type. A scan from the reader, or a code typed in
 * through ManualInputData, is matched against BatchPlasmas, rejected if ValueList already holds
 * it, and classified from three string fields of its PlasmaData. It then goes to a channel whose
 * configured group type matches; the PLC gets one command byte and the UI is told through events.
 * One BindingCounter, shared by every step, holds each channel's box fill, box count and bag
 * count, and a new box code is asked for through OnPrintMessagedEvent whenever a channel has no
 * open box. OpenConnect opens the devices and starts the thread that drains the binding queue,
 * StartJob starts reading, and CloseConnect ends the threads.
 */
using HandyModule;
using HandyProcess;
using MidaRel.Enums;
using MidaRel.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace MidaRel
{
    /// <summary>
    /// Owns the reader, the PLC client and the counters. Scan handling runs on the thread that
    /// raises the reader's event, or on the caller's thread for ManualInputData. Queued bindings
    /// are raised later on a separate background thread.
    /// </summary>
    public class BindingProcess
    {
        /// <summary>
        /// Holds every scan, sort and per-channel counter. Counter returns this same instance, so
        /// readers see the values the scan handler changes.
        /// </summary>
        private readonly BindingCounter counterClient;
        /// <summary>
        /// PLC link. Each routed scan sends it one byte: 0xB0 for reject, or 0xB0 plus the channel
        /// number. StartJob, StopJob, SoftAlarm and SoftReset each send one fixed byte.
        /// </summary>
        private readonly PLClinkClient siemensClient;
        /// <summary>
        /// Barcode reader whose received text drives Scanner_OnReceivedEvent.
        /// </summary>
        private readonly Scanner scanner;
        /// <summary>
        /// Loop condition shared by IdleJob and BindingJob. OpenConnect clears it before starting
        /// them, and CloseConnect sets it so both loops end after their current pass.
        /// </summary>
        private bool exitState;
        /// <summary>
        /// Started by OpenConnect and joined by CloseConnect.
        /// </summary>
        private Thread idleThread;
        /// <summary>
        /// Runs BindingJob, which drains Relationlist. Started by OpenConnect and joined by
        /// CloseConnect.
        /// </summary>
        private Thread bindingThread;
        /// <summary>
        /// Holds bindings waiting to be sent. Scans add to the back and BindingJob takes from the
        /// front, so bindings go out in scan order.
        /// </summary>
        private readonly RelationLockData Relationlist = new RelationLockData();
        /// <summary>
        /// Plasma codes already routed with a known group type. A code found here again is rejected
        /// as already sorted. Codes that ended as Unknown are never added, so the same bag can be
        /// scanned again.
        /// </summary>
        public List<string> ValueList = new List<string>();
        /// <summary>
        /// Batch contents keyed by full plasma code: StationId followed by a 10- or 11-character
        /// scanned part, or the scanned part unchanged for any other length. A key mapped to null
        /// still counts as an OK scan but is sorted as Unknown.
        /// </summary>
        public Dictionary<string, PlasmaData> BatchPlasmas = new Dictionary<string, PlasmaData>();
        /// <summary>
        /// Arguments of the most recent OnDataCheckedEvent, replaced on every scan.
        /// </summary>
        private DataCheckSortEventArgs<SortRecord> dataChecked;

        /// <summary>
        /// Creates the reader, the PLC client and the counters and subscribes to their events. No
        /// device is opened here; OpenConnect does that.
        /// </summary>
        public BindingProcess()
        {
            this.scanner = new Scanner();
            this.siemensClient = new PLClinkClient(false);
            this.counterClient = new BindingCounter();

            this.scanner.OnMessagedEvent += new EventHandler<ErrorMessagedEventArgs>(this.Scanner_OnMessagedEvent);
            this.scanner.OnReceivedEvent += new EventHandler<string>(this.Scanner_OnReceivedEvent);

            this.siemensClient.OnRequestEvent += new EventHandler<int>(this.SiemensClient_OnRequestEvent);
            this.siemensClient.OnMessagedEvent += new EventHandler<ErrorMessagedEventArgs>(this.SiemensClient_OnMessagedEvent);
        }

        /// <summary>
        /// Raised when a device fails to open in OpenConnect, when OpenConnect throws, and when
        /// StopJob throws.
        /// </summary>
        public event EventHandler<ErrorMessagedEventArgs> OnErrorMessagedEvent;
        /// <summary>
        /// Raised when a channel opens a new box for a known type. The handler must write Value and
        /// Number on the arguments; these become the channel's current box code and box number.
        /// </summary>
        public event EventHandler<DataGenerationEventArgs> OnPrintMessagedEvent;
        /// <summary>
        /// Raised once at the end of every scan, accepted or rejected. It carries the total scan
        /// count, the record built for the bag, the found flag and the operator message.
        /// </summary>
        public event EventHandler<DataCheckSortEventArgs<SortRecord>> OnDataCheckedEvent;
        /// <summary>
        /// Raised for every scan routed to a channel, Unknown included. It carries the channel's
        /// fill position after the increment, the plasma code and the channel number.
        /// </summary>
        public event EventHandler<DataGroupShowEventArgs<string>> OnDataGroupedEvent;
        /// <summary>
        /// Raised on the binding thread, once per queued binding, in the order the bindings were
        /// queued.
        /// </summary>
        public event EventHandler<DataGroupBindingEventArgs<SortRecord>> OnDataBindingEvent;

        /// <summary>
        /// Joined in front of 10- or 11-character scanned parts to form the BatchPlasmas key.
        /// </summary>
        public string StationId { get; set; }

        public string PrinterName { get; set; }

        public string PrinterMode { get; set; }

        /// <summary>
        /// Set true by StartJob and false by StopJob. The scan handler does not read it, so scans
        /// are still processed while it is false.
        /// </summary>
        public bool WorkingState { get; set; }

        /// <summary>
        /// The same BindingCounter instance the scan handler updates, so values read from it are
        /// live.
        /// </summary>
        public BindingCounter Counter
        {
            get
            {
                return this.counterClient;
            }
        }

        /// <summary>
        /// Lv1GradePackageNumbers is the number of bags per box. It must be set before any scan is
        /// routed to a channel, because every channel case reads it.
        /// </summary>
        public WorkOrderModel WorkTask { get; set; }
        /// <summary>
        /// The scan handler reads group types, storage and operator from Program.Parameter, not
        /// from this property.
        /// </summary>
        public HardwareModel Parameter { get; set; }

        /// <summary>
        /// Handles one scan from start to end. It finds the code, checks for a duplicate,
        /// classifies the bag and picks a channel. It then commands the PLC, updates the box
        /// counters, queues a binding and reports the result. ManualInputData also calls it, so
        /// typed codes pass the same checks and change the same counters.
        /// </summary>
        private void Scanner_OnReceivedEvent(object sender, string code)
        {
            RecordManager.LogInformation("收到阅读器数据:" + code);
            // One scan may carry several comma-separated codes. The first part that resolves to a
            // batch key wins, and later parts are ignored.
            string[] parts = code.Split(new char[]
            {
                ','
            });
            string plasmaCode = code;
            bool found = false;
            string message = string.Empty;
            int i = 0;
            while (i < parts.Length)
            {
                string part = parts[i];
                // Example: with StationId S1, a 10-character part P becomes key S1P, while a
                // 12-character part is looked up unchanged. Split never returns an empty array, so
                // the loop runs at least once.
                if (part.Length == 10 || part.Length == 11)
                {
                    plasmaCode = this.StationId + part;
                }
                else
                {
                    plasmaCode = part;
                }
                // If no part matches, plasmaCode is left as the key built from the last part. That
                // value is what the log and the reported record show.
                found = this.BatchPlasmas.ContainsKey(plasmaCode);
                if (found)
                {
                    break;
                }
                i++;
            }
            PlasmaData strucBag = null;
            // Every scan adds one here before any check. It also adds exactly one to ScanOKCounter
            // or ScanNGCounter further down.
            this.counterClient.ScanAllCounter++;
            // Position of the bag within its group type. It stays 0 for Unknown.
            int sortIndex = 0;
            EGroupDataType eGroupDataType;
            if (found)
            {
                if (this.BatchPlasmas.ContainsKey(plasmaCode))
                {
                    // A code already routed with a known type is counted NG and sorted Unknown.
                    // found is cleared, so Result is reported false.
                    if (this.ValueList.Contains(plasmaCode))
                    {
                        found = false;
                        this.counterClient.ScanNGCounter++;
                        eGroupDataType = EGroupDataType.Unknown;
                        message = "此血浆包已经分拣.";
                        RecordManager.LogWarning(plasmaCode + "已经分拣,不能再次进行分拣." );
                    }
                    else
                    {
                        // Counted OK before the entry and its classification are checked. A null
                        // entry or a field combination with no match still counts as OK.
                        this.counterClient.ScanOKCounter++;
                        strucBag = this.BatchPlasmas[plasmaCode];
                        if (strucBag != null)
                        {
                            // Counted down once per accepted bag with a non-null entry, and never
                            // below zero.
                            if (this.counterClient.SortCounter > 0)
                            {
                                this.counterClient.SortCounter--;
                            }
                            // Fields are compared as exact strings. quarantineMeetState 0 with
                            // type 2 gives PlasmaSorting1. State 1 with type 1 splits by inYear, 1
                            // or 0, into PlasmaSorting2 and PlasmaSorting3. State 1 with type 2
                            // gives PlasmaSorting4. Each type has its own running index,
                            // incremented before it is read, so the first bag of a type gets
                            // SortIndex 1.
                            if (strucBag.quarantineMeetState == "0" && strucBag.type == "2")
                            {
                                eGroupDataType = EGroupDataType.PlasmaSorting1;
                                this.counterClient.GroupTypeIndx1++;
                                sortIndex = this.counterClient.GroupTypeIndx1;
                            }
                            else if (strucBag.quarantineMeetState == "1" && strucBag.type == "1" && strucBag.inYear == "1")
                            {
                                eGroupDataType = EGroupDataType.PlasmaSorting2;
                                this.counterClient.GroupTypeIndx2++;
                                sortIndex = this.counterClient.GroupTypeIndx2;
                            }
                            else if (strucBag.quarantineMeetState == "1" && strucBag.type == "1" && strucBag.inYear == "0")
                            {
                                eGroupDataType = EGroupDataType.PlasmaSorting3;
                                this.counterClient.GroupTypeIndx3++;
                                sortIndex = this.counterClient.GroupTypeIndx3;
                            }
                            else if (strucBag.quarantineMeetState == "1" && strucBag.type == "2")
                            {
                                eGroupDataType = EGroupDataType.PlasmaSorting4;
                                this.counterClient.GroupTypeIndx4++;
                                sortIndex = this.counterClient.GroupTypeIndx4;
                            }
                            else
                            {
                                // Any other combination, such as state 0 with type 1, becomes
                                // Unknown with an empty message, and found stays true.
                                eGroupDataType = EGroupDataType.Unknown;
                            }
                        }
                        else
                        {
                            // A batch key that maps to null is already counted OK, yet it gets no
                            // type and no per-type index.
                            eGroupDataType = EGroupDataType.Unknown;
                            message = "此血浆包不属于此调浆批次.2";
                            RecordManager.LogWarning(plasmaCode + "无法识别,此血浆包不属于此调浆批次.2" );
                        }
                    }
                }
                else
                {
                    eGroupDataType = EGroupDataType.Unknown;
                    message = "此血浆包不属于此调浆批次.1";
                    RecordManager.LogWarning(plasmaCode + "无法识别,此血浆包不属于此调浆批次.1" );
                }
            }
            else
            {
                // No part of the scan matched a batch key, so the bag is counted NG and reported
                // with Result false.
                this.counterClient.ScanNGCounter++;
                eGroupDataType = EGroupDataType.Unknown;
                message = "此血浆包编号不正确.";
                RecordManager.LogError(plasmaCode + "无法识别,此血浆包编号不正确");
            }
            int channel = -1;
            // Each of the six configured channels whose group type equals this bag's type is a
            // candidate. Unknown is matched the same way, so a channel configured as Unknown
            // receives unsorted and rejected bags.
            List<int> channels = new List<int>();
            if (Program.Parameter.GroupDataType1 == eGroupDataType)
            {
                channels.Add(1);
            }
            if (Program.Parameter.GroupDataType2 == eGroupDataType)
            {
                channels.Add(2);
            }
            if (Program.Parameter.GroupDataType3 == eGroupDataType)
            {
                channels.Add(3);
            }
            if (Program.Parameter.GroupDataType4 == eGroupDataType)
            {
                channels.Add(4);
            }

            if (Program.Parameter.GroupDataType5 == eGroupDataType)
            {
                channels.Add(5);
            }
            if (Program.Parameter.GroupDataType6 == eGroupDataType)
            {
                channels.Add(6);
            }
            // With no candidate, channel stays -1 and the bag takes the reject path below.
            if (channels.Count > 0)
            {
                if (channels.Count == 1)
                {
                    channel = channels[0];
                }
                else
                {
                    // Among several candidates, the first one in channel order whose box is partly
                    // filled (CurrentIndex not 0) is taken at once, so an open box is finished
                    // before a new one starts. Otherwise the candidate with the fewest bags so far
                    // (SortLv1Counter) wins, and a tie keeps the lower channel. Example:
                    // candidates 2 and 4, both empty, holding 5 and 3 bags: channel 2 is taken
                    // first, then channel 4 replaces it because 3 is less than 5.
                    int minCounter = int.MaxValue;
                    bool channelBusy = false;
                    for (i = 0; i < channels.Count; i++)
                    {
                        switch (channels[i])
                        {
                            case 1:
                                // A partly filled box replaces any earlier pick, whatever its bag
                                // count, and channelBusy ends the search.
                                if (this.counterClient.Group1CurrentIndex != 0)
                                {
                                    channel = 1;
                                    minCounter = this.counterClient.Group1SortLv1Counter;
                                    channelBusy = true;
                                }
                                else if (this.counterClient.Group1SortLv1Counter < minCounter)
                                {
                                    channel = 1;
                                    minCounter = this.counterClient.Group1SortLv1Counter;
                                }
                                break;

                            case 2:
                                if (this.counterClient.Group2CurrentIndex != 0)
                                {
                                    channel = 2;
                                    minCounter = this.counterClient.Group2SortLv1Counter;
                                    channelBusy = true;
                                }
                                else if (this.counterClient.Group2SortLv1Counter < minCounter)
                                {
                                    channel = 2;
                                    minCounter = this.counterClient.Group2SortLv1Counter;
                                }
                                break;

                            case 3:
                                if (this.counterClient.Group3CurrentIndex != 0)
                                {
                                    channel = 3;
                                    minCounter = this.counterClient.Group3SortLv1Counter;
                                    channelBusy = true;
                                }
                                else if (this.counterClient.Group3SortLv1Counter < minCounter)
                                {
                                    channel = 3;
                                    minCounter = this.counterClient.Group3SortLv1Counter;
                                }
                                break;

                            case 4:
                                if (this.counterClient.Group4CurrentIndex != 0)
                                {
                                    channel = 4;
                                    minCounter = this.counterClient.Group4SortLv1Counter;
                                    channelBusy = true;
                                }
                                else if (this.counterClient.Group4SortLv1Counter < minCounter)
                                {
                                    channel = 4;
                                    minCounter = this.counterClient.Group4SortLv1Counter;
                                }
                                break;
                            case 5:
                                if (this.counterClient.Group5CurrentIndex != 0)
                                {
                                    channel = 5;
                                    minCounter = this.counterClient.Group5SortLv1Counter;
                                    channelBusy = true;
                                }
                                else if (this.counterClient.Group5SortLv1Counter < minCounter)
                                {
                                    channel = 5;
                                    minCounter = this.counterClient.Group5SortLv1Counter;
                                }
                                break;
                            case 6:
                                if (this.counterClient.Group6CurrentIndex != 0)
                                {
                                    channel = 6;
                                    minCounter = this.counterClient.Group6SortLv1Counter;
                                    channelBusy = true;
                                }
                                else if (this.counterClient.Group6SortLv1Counter < minCounter)
                                {
                                    channel = 6;
                                    minCounter = this.counterClient.Group6SortLv1Counter;
                                }
                                break;
                        }
                        // Later candidates are not examined once a partly filled box is found.
                        if (channelBusy)
                        {
                            break;
                        }
                    }
                }
            }

            // Only known types are recorded as sorted. The duplicate check at the top relies on
            // this.
            if (eGroupDataType != EGroupDataType.Unknown)
            {
                this.ValueList.Add(plasmaCode);
            }

            // Default record for rejected or Unknown bags: GroupSort -1 and no box, donor or
            // storage data. A channel case replaces it only for a known type, and this default
            // record is never queued.
            SortRecord bindBag = new SortRecord
            {
                ScanIndex = this.counterClient.ScanOKCounter,
                GroupType = (int)eGroupDataType,
                GroupSort = -1,
                SortLv1Index = 0,
                SortLv2Index = 0,
                CurrentIndex = 0,
                plasmaNo = plasmaCode,
                boxNo = "",
                SortBoxNo = "",
                SortIndex = sortIndex,
                SortDate = DateTime.Now,
                batchNo = OrderManager.OrderInfo.OrderNo,
                bloodId = "",
                donorName = "",
                Storage = "",
                Operator = "",
                UpLoadState = false,

            };
            // Channels 1 to 6 repeat one pattern with their own counters, storage and PLC byte,
            // and -1 is the reject path. A change to one channel case normally has to be repeated
            // in the other five.
            switch (channel)
            {
                case 1:
                    // The byte is sent only while the PLC is connected. The counters below change
                    // either way.
                    if (siemensClient.Connected)
                    {
                        siemensClient.SetCommand(0xB1);
                    }
                    message = "1#";
                    // CurrentIndex 0 means the channel has no open box. For a known type a new box
                    // code is requested, and SortLv2Counter, the count of boxes opened, goes up
                    // even for Unknown. The print event gets the count before the increment, so
                    // the first box is requested with index 0 and recorded with SortLv2Index 1.
                    if (this.counterClient.Group1CurrentIndex == 0)
                    {
                        if (eGroupDataType != EGroupDataType.Unknown)
                        {
                            // The handler runs synchronously before the next line reads Value and
                            // Number. If no handler is attached or none sets them, they stay null
                            // and the channel's current code becomes null.
                            var pE=new DataGenerationEventArgs(this.counterClient.Group1SortLv2Counter, this.WorkTask.Lv1GradePackageNumbers, (int)eGroupDataType);
                            this.OnPrintMessagedEvent?.Invoke(this, pE);
                            this.counterClient.Group1CurrentCode = pE.Value;
                            this.counterClient.Group1CurrentBoxNo = pE.Number;

                        }
                        this.counterClient.Group1SortLv2Counter++;
                    }
                    // Fill position and bag total both grow for every bag sent to this channel,
                    // Unknown included.
                    this.counterClient.Group1CurrentIndex++;
                    this.counterClient.Group1SortLv1Counter++;
                    this.OnDataGroupedEvent?.Invoke(this, new DataGroupShowEventArgs<string>(this.counterClient.Group1CurrentIndex, plasmaCode, 1));
                    if (eGroupDataType != EGroupDataType.Unknown)
                    {
                        // The operator sees the channel and its current box code.
                        message = "1#-" + this.counterClient.Group1CurrentCode;
                        RecordManager.LogInformation("1#通道:" + plasmaCode + ";箱码:" + this.counterClient.Group1CurrentCode + ";分拣类型:" + eGroupDataType.GetDescription());
                        // Full record for a known type. strucBag cannot be null here, because a
                        // known type is only set after the null check.
                        bindBag = new SortRecord
                        {
                            ScanIndex = this.counterClient.ScanOKCounter,
                            GroupType = (int)eGroupDataType,
                            GroupSort = 1,
                            SortLv1Index = this.counterClient.Group1SortLv1Counter,
                            SortLv2Index = this.counterClient.Group1SortLv2Counter,
                            CurrentIndex = this.counterClient.Group1CurrentIndex,
                            plasmaNo = strucBag.plasmaNo,
                            boxNo = this.counterClient.Group1CurrentCode,
                            SortBoxNo = this.counterClient.Group1CurrentBoxNo,
                            SortIndex = sortIndex,
                            SortDate = DateTime.Now,
                            batchNo = OrderManager.OrderInfo.OrderNo,
                            bloodId = strucBag.bloodId,
                            donorName = strucBag.donorName,
                            Storage = Program.Parameter.Storage1,
                            Operator = Program.Parameter.Operator,
                            UpLoadState = false

                        };
                        // The binding is queued after the record is built, so BindingJob sends the
                        // same SortRecord that the checked event carries.
                        Relationlist.Add(new RelationLockData.Param
                        {
                            TotalFlag = this.counterClient.Group1SortLv2Counter,
                            IndexFlag = this.counterClient.Group1CurrentIndex,
                            GroupFlag = 1,
                            GroupType = (int)eGroupDataType,
                            SubCode = strucBag.plasmaNo,
                            ParentCode = this.counterClient.Group1CurrentCode,
                            Info = Program.Parameter.Storage1,
                            Details = bindBag
                        });
                    }
                    else
                    {
                        RecordManager.LogInformation("1#通道:" + plasmaCode + ";分拣类型:" + eGroupDataType.GetDescription());
                    }
                    // When the box is full, resetting CurrentIndex to 0 makes the next bag open a
                    // new box. Example with 3 bags per box: bags one to three get CurrentIndex 1,
                    // 2 and 3, the third resets it to 0, and bag four requests a new box code. If
                    // Lv1GradePackageNumbers is 0 or negative, this equality never holds after an
                    // increment.
                    if (this.counterClient.Group1CurrentIndex == this.WorkTask.Lv1GradePackageNumbers)
                    {
                        this.counterClient.Group1CurrentIndex = 0;
                    }
                    break;

                // Channel 2: the same steps as channel 1, using the Group2 counters, Storage2 and
                // PLC byte 0xB2.
                case 2:
                    if (siemensClient.Connected)
                    {
                        siemensClient.SetCommand(0xB2);
                    }
                    message = "2#";
                    // A new box is opened only when the previous one was reset to 0 on filling, or
                    // before the first bag.
                    if (this.counterClient.Group2CurrentIndex == 0)
                    {
                        if (eGroupDataType != EGroupDataType.Unknown)
                        {
                            var pE = new DataGenerationEventArgs(this.counterClient.Group2SortLv2Counter, this.WorkTask.Lv1GradePackageNumbers, (int)eGroupDataType);
                            this.OnPrintMessagedEvent?.Invoke(this, pE);
                            this.counterClient.Group2CurrentCode = pE.Value;
                            this.counterClient.Group2CurrentBoxNo = pE.Number;

                        }
                        this.counterClient.Group2SortLv2Counter++;
                    }
                    this.counterClient.Group2CurrentIndex++;
                    this.counterClient.Group2SortLv1Counter++;
                    this.OnDataGroupedEvent?.Invoke(this, new DataGroupShowEventArgs<string>(this.counterClient.Group2CurrentIndex, plasmaCode, 2));
                    if (eGroupDataType != EGroupDataType.Unknown)
                    {
                        message = "2#-" + this.counterClient.Group2CurrentCode;
                        RecordManager.LogInformation("2#通道:" + plasmaCode + ";箱码:" + this.counterClient.Group2CurrentCode + ";分拣类型:" + eGroupDataType.GetDescription());
                        bindBag = new SortRecord
                        {
                            ScanIndex = this.counterClient.ScanOKCounter,
                            GroupType = (int)eGroupDataType,
                            GroupSort = 2,
                            SortLv1Index = this.counterClient.Group2SortLv1Counter,
                            SortLv2Index = this.counterClient.Group2SortLv2Counter,
                            CurrentIndex = this.counterClient.Group2CurrentIndex,
                            plasmaNo = strucBag.plasmaNo,
                            boxNo = this.counterClient.Group2CurrentCode,
                            SortBoxNo = this.counterClient.Group2CurrentBoxNo,
                            SortIndex = sortIndex,
                            SortDate = DateTime.Now,
                            batchNo = OrderManager.OrderInfo.OrderNo,
                            bloodId = strucBag.bloodId,
                            donorName = strucBag.donorName,
                            Storage = Program.Parameter.Storage2,
                            Operator = Program.Parameter.Operator,
                            UpLoadState = false

                        };
                        Relationlist.Add(new RelationLockData.Param
                        {
                            TotalFlag = this.counterClient.Group2SortLv2Counter,
                            IndexFlag = this.counterClient.Group2CurrentIndex,
                            GroupFlag = 2,
                            GroupType = (int)eGroupDataType,
                            SubCode = strucBag.plasmaNo,
                            ParentCode = this.counterClient.Group2CurrentCode,
                            Info = Program.Parameter.Storage2,

                            Details = bindBag
                        });
                    }
                    else
                    {
                        RecordManager.LogInformation("2#通道:" + plasmaCode + ";分拣类型:" + eGroupDataType.GetDescription());
                    }
                    // Closing the box here makes the next bag on channel 2 request a fresh box
                    // code.
                    if (this.counterClient.Group2CurrentIndex == this.WorkTask.Lv1GradePackageNumbers)
                    {
                        this.counterClient.Group2CurrentIndex = 0;
                    }
                    break;

                // Channel 3: the same steps, using the Group3 counters, Storage3 and PLC byte
                // 0xB3.
                case 3:
                    if (siemensClient.Connected)
                    {
                        siemensClient.SetCommand(0xB3);
                    }

                    message = "3#";
                    if (this.counterClient.Group3CurrentIndex == 0)
                    {
                        if (eGroupDataType != EGroupDataType.Unknown)
                        {
                            var pE = new DataGenerationEventArgs(this.counterClient.Group3SortLv2Counter, this.WorkTask.Lv1GradePackageNumbers, (int)eGroupDataType);
                            this.OnPrintMessagedEvent?.Invoke(this, pE);
                            this.counterClient.Group3CurrentCode = pE.Value;
                            this.counterClient.Group3CurrentBoxNo = pE.Number;

                        }
                        this.counterClient.Group3SortLv2Counter++;
                    }
                    this.counterClient.Group3CurrentIndex++;
                    this.counterClient.Group3SortLv1Counter++;
                    this.OnDataGroupedEvent?.Invoke(this, new DataGroupShowEventArgs<string>(this.counterClient.Group3CurrentIndex, plasmaCode, 3));
                    if (eGroupDataType != EGroupDataType.Unknown)
                    {
                        message = "3#-" + this.counterClient.Group3CurrentCode;
                        RecordManager.LogInformation("3#通道:" + plasmaCode + ";箱码:" + this.counterClient.Group3CurrentCode + ";分拣类型:" + eGroupDataType.GetDescription());
                        bindBag = new SortRecord
                        {
                            ScanIndex = this.counterClient.ScanOKCounter,
                            GroupType = (int)eGroupDataType,
                            GroupSort = 3,
                            SortLv1Index = this.counterClient.Group3SortLv1Counter,
                            SortLv2Index = this.counterClient.Group3SortLv2Counter,
                            CurrentIndex = this.counterClient.Group3CurrentIndex,
                            plasmaNo = strucBag.plasmaNo,
                            boxNo = this.counterClient.Group3CurrentCode,
                            SortBoxNo = this.counterClient.Group3CurrentBoxNo,
                            SortIndex = sortIndex,
                            SortDate = DateTime.Now,
                            batchNo = OrderManager.OrderInfo.OrderNo,
                            bloodId = strucBag.bloodId,
                            donorName = strucBag.donorName,
                            Storage = Program.Parameter.Storage3,
                            Operator = Program.Parameter.Operator,
                            UpLoadState = false
                        };
                        Relationlist.Add(new RelationLockData.Param
                        {
                            TotalFlag = this.counterClient.Group3SortLv2Counter,
                            IndexFlag = this.counterClient.Group3CurrentIndex,
                            GroupFlag = 3,
                            GroupType = (int)eGroupDataType,
                            SubCode = strucBag.plasmaNo,
                            ParentCode = this.counterClient.Group3CurrentCode,
                            Info = Program.Parameter.Storage3,
                            Details = bindBag
                        });
                    }
                    else
                    {
                        RecordManager.LogInformation("3#通道:" + plasmaCode + ";分拣类型:" + eGroupDataType.GetDescription());
                    }
                    // The reset to 0 marks the box full, so the next bag on channel 3 opens a new
                    // one.
                    if (this.counterClient.Group3CurrentIndex == this.WorkTask.Lv1GradePackageNumbers)
                    {
                        this.counterClient.Group3CurrentIndex = 0;
                    }
                    break;

                // Channel 4: the same steps, using the Group4 counters, Storage4 and PLC byte
                // 0xB4.
                case 4:
                    if (siemensClient.Connected)
                    {
                        siemensClient.SetCommand(0xB4);
                    }

                    message = "4#";
                    if (this.counterClient.Group4CurrentIndex == 0)
                    {
                        if (eGroupDataType != EGroupDataType.Unknown)
                        {
                            var pE = new DataGenerationEventArgs(this.counterClient.Group4SortLv2Counter, this.WorkTask.Lv1GradePackageNumbers, (int)eGroupDataType);
                            this.OnPrintMessagedEvent?.Invoke(this, pE);
                            this.counterClient.Group4CurrentCode = pE.Value;
                            this.counterClient.Group4CurrentBoxNo = pE.Number;

                        }
                        this.counterClient.Group4SortLv2Counter++;
                    }
                    this.counterClient.Group4CurrentIndex++;
                    this.counterClient.Group4SortLv1Counter++;
                    this.OnDataGroupedEvent?.Invoke(this, new DataGroupShowEventArgs<string>(this.counterClient.Group4CurrentIndex, plasmaCode, 4));
                    if (eGroupDataType != EGroupDataType.Unknown)
                    {
                        message = "4#-" + this.counterClient.Group4CurrentCode;
                        RecordManager.LogInformation("4#通道:" + plasmaCode + ";箱码:" + this.counterClient.Group4CurrentCode + ";分拣类型:" + eGroupDataType.GetDescription());
                        bindBag = new SortRecord
                        {
                            ScanIndex = this.counterClient.ScanOKCounter,
                            GroupType = (int)eGroupDataType,
                            GroupSort = 4,
                            SortLv1Index = this.counterClient.Group4SortLv1Counter,
                            SortLv2Index = this.counterClient.Group4SortLv2Counter,
                            CurrentIndex = this.counterClient.Group4CurrentIndex,
                            plasmaNo = strucBag.plasmaNo,
                            boxNo = this.counterClient.Group4CurrentCode,
                            SortBoxNo = this.counterClient.Group4CurrentBoxNo,
                            SortIndex = sortIndex,
                            SortDate = DateTime.Now,
                            batchNo = OrderManager.OrderInfo.OrderNo,
                            bloodId = strucBag.bloodId,
                            donorName = strucBag.donorName,
                            Storage = Program.Parameter.Storage4,
                            Operator = Program.Parameter.Operator,
                            UpLoadState = false
                        };
                        Relationlist.Add(new RelationLockData.Param
                        {
                            TotalFlag = this.counterClient.Group4SortLv2Counter,
                            IndexFlag = this.counterClient.Group4CurrentIndex,
                            GroupFlag = 4,
                            GroupType = (int)eGroupDataType,
                            SubCode = strucBag.plasmaNo,
                            ParentCode = this.counterClient.Group4CurrentCode,
                            Info = Program.Parameter.Storage4,
                            Details = bindBag
                        });
                    }
                    else
                    {
                        RecordManager.LogInformation("4#通道:" + plasmaCode + ";分拣类型:" + eGroupDataType.GetDescription());
                    }
                    // The reset to 0 marks the box full, so the next bag on channel 4 opens a new
                    // one.
                    if (this.counterClient.Group4CurrentIndex == this.WorkTask.Lv1GradePackageNumbers)
                    {
                        this.counterClient.Group4CurrentIndex = 0;
                    }
                    break;
                // Channel 5: the same steps, using the Group5 counters, Storage5 and PLC byte
                // 0xB5.
                case 5:
                    if (siemensClient.Connected)
                    {
                        siemensClient.SetCommand(0xB5);
                    }

                    message = "5#";
                    if (this.counterClient.Group5CurrentIndex == 0)
                    {
                        if (eGroupDataType != EGroupDataType.Unknown)
                        {
                            var pE = new DataGenerationEventArgs(this.counterClient.Group5SortLv2Counter, this.WorkTask.Lv1GradePackageNumbers, (int)eGroupDataType);
                            this.OnPrintMessagedEvent?.Invoke(this, pE);
                            this.counterClient.Group5CurrentCode = pE.Value;
                            this.counterClient.Group5CurrentBoxNo = pE.Number;

                        }
                        this.counterClient.Group5SortLv2Counter++;
                    }
                    this.counterClient.Group5CurrentIndex++;
                    this.counterClient.Group5SortLv1Counter++;
                    this.OnDataGroupedEvent?.Invoke(this, new DataGroupShowEventArgs<string>(this.counterClient.Group5CurrentIndex, plasmaCode, 5));
                    if (eGroupDataType != EGroupDataType.Unknown)
                    {
                        message = "5#-" + this.counterClient.Group5CurrentCode;
                        RecordManager.LogInformation("5#通道:" + plasmaCode + ";箱码:" + this.counterClient.Group5CurrentCode + ";分拣类型:" + eGroupDataType.GetDescription());
                        bindBag = new SortRecord
                        {
                            ScanIndex = this.counterClient.ScanOKCounter,
                            GroupType = (int)eGroupDataType,
                            GroupSort = 5,
                            SortLv1Index = this.counterClient.Group5SortLv1Counter,
                            SortLv2Index = this.counterClient.Group5SortLv2Counter,
                            CurrentIndex = this.counterClient.Group5CurrentIndex,
                            plasmaNo = strucBag.plasmaNo,
                            boxNo = this.counterClient.Group5CurrentCode,
                            SortBoxNo = this.counterClient.Group5CurrentBoxNo,
                            SortIndex = sortIndex,
                            SortDate = DateTime.Now,
                            batchNo = OrderManager.OrderInfo.OrderNo,
                            bloodId = strucBag.bloodId,
                            donorName = strucBag.donorName,
                            Storage = Program.Parameter.Storage5,
                            Operator = Program.Parameter.Operator,
                            UpLoadState = false
                        };
                        Relationlist.Add(new RelationLockData.Param
                        {
                            TotalFlag = this.counterClient.Group5SortLv2Counter,
                            IndexFlag = this.counterClient.Group5CurrentIndex,
                            GroupFlag = 5,
                            GroupType = (int)eGroupDataType,
                            SubCode = strucBag.plasmaNo,
                            ParentCode = this.counterClient.Group5CurrentCode,
                            Info = Program.Parameter.Storage5,
                            Details = bindBag
                        });
                    }
                    else
                    {
                        RecordManager.LogInformation("5#通道:" + plasmaCode + ";分拣类型:" + eGroupDataType.GetDescription());
                    }
                    // The reset to 0 marks the box full, so the next bag on channel 5 opens a new
                    // one.
                    if (this.counterClient.Group5CurrentIndex == this.WorkTask.Lv1GradePackageNumbers)
                    {
                        this.counterClient.Group5CurrentIndex = 0;
                    }
                    break;

                // Channel 6: the same steps, using the Group6 counters, Storage6 and PLC byte
                // 0xB6.
                case 6:
                    if (siemensClient.Connected)
                    {
                        siemensClient.SetCommand(0xB6);
                    }

                    message = "6#";
                    if (this.counterClient.Group6CurrentIndex == 0)
                    {
                        if (eGroupDataType != EGroupDataType.Unknown)
                        {
                            var pE = new DataGenerationEventArgs(this.counterClient.Group6SortLv2Counter, this.WorkTask.Lv1GradePackageNumbers, (int)eGroupDataType);
                            this.OnPrintMessagedEvent?.Invoke(this, pE);
                            this.counterClient.Group6CurrentCode = pE.Value;
                            this.counterClient.Group6CurrentBoxNo = pE.Number;

                        }
                        this.counterClient.Group6SortLv2Counter++;
                    }
                    this.counterClient.Group6CurrentIndex++;
                    this.counterClient.Group6SortLv1Counter++;
                    this.OnDataGroupedEvent?.Invoke(this, new DataGroupShowEventArgs<string>(this.counterClient.Group6CurrentIndex, plasmaCode, 6));
                    if (eGroupDataType != EGroupDataType.Unknown)
                    {
                        message = "6#-" + this.counterClient.Group6CurrentCode;
                        RecordManager.LogInformation("6#通道:" + plasmaCode + ";箱码:" + this.counterClient.Group6CurrentCode + ";分拣类型:" + eGroupDataType.GetDescription());
                        bindBag = new SortRecord
                        {
                            ScanIndex = this.counterClient.ScanOKCounter,
                            GroupType = (int)eGroupDataType,
                            GroupSort = 6,
                            SortLv1Index = this.counterClient.Group6SortLv1Counter,
                            SortLv2Index = this.counterClient.Group6SortLv2Counter,
                            CurrentIndex = this.counterClient.Group6CurrentIndex,
                            plasmaNo = strucBag.plasmaNo,
                            boxNo = this.counterClient.Group6CurrentCode,
                            SortBoxNo = this.counterClient.Group6CurrentBoxNo,
                            SortIndex = sortIndex,
                            SortDate = DateTime.Now,
                            batchNo = OrderManager.OrderInfo.OrderNo,
                            bloodId = strucBag.bloodId,
                            donorName = strucBag.donorName,
                            Storage = Program.Parameter.Storage6,
                            Operator = Program.Parameter.Operator,
                            UpLoadState = false
                        };
                        Relationlist.Add(new RelationLockData.Param
                        {
                            TotalFlag = this.counterClient.Group6SortLv2Counter,
                            IndexFlag = this.counterClient.Group6CurrentIndex,
                            GroupFlag = 6,
                            GroupType = (int)eGroupDataType,
                            SubCode = strucBag.plasmaNo,
                            ParentCode = this.counterClient.Group6CurrentCode,
                            Info = Program.Parameter.Storage6,
                            Details = bindBag
                        });
                    }
                    else
                    {
                        RecordManager.LogInformation("6#通道:" + plasmaCode + ";分拣类型:" + eGroupDataType.GetDescription());
                    }
                    // The reset to 0 marks the box full, so the next bag on channel 6 opens a new
                    // one.
                    if (this.counterClient.Group6CurrentIndex == this.WorkTask.Lv1GradePackageNumbers)
                    {
                        this.counterClient.Group6CurrentIndex = 0;
                    }
                    break;

                // Reject path. 0xB0 is sent when connected, no channel counter changes and nothing
                // is queued. The message keeps the reason set above; for an unmatched
                // classification it is empty.
                case -1:
                    if (siemensClient.Connected)
                    {
                        siemensClient.SetCommand(0xB0);
                    }
                    RecordManager.LogInformation("剔除通道:" + plasmaCode + ";分拣类型:" + eGroupDataType.GetDescription() + ";提示消息:" + message);
                    break;
            }

            // Raised for every scan. Result is the found flag: false for unmatched and duplicate
            // codes, but true for a null entry or an Unknown classification.
            dataChecked = new DataCheckSortEventArgs<SortRecord>(this.counterClient.ScanAllCounter, bindBag);
            dataChecked.Result = found;
            dataChecked.Message = message;
            this.OnDataCheckedEvent?.Invoke(this, dataChecked);


        }

        /// <summary>
        /// Reader messages go only to the debug output and are not raised as OnErrorMessagedEvent.
        /// </summary>
        private void Scanner_OnMessagedEvent(object sender, ErrorMessagedEventArgs e)
        {
            DebugHelper.WriteLine("阅读器:" + e.Message);
        }

        /// <summary>
        /// PLC status messages are received here but have no effect.
        /// </summary>
        private void SiemensClient_OnMessagedEvent(object sender, ErrorMessagedEventArgs e)
        {
        }

        /// <summary>
        /// PLC requests are received here but have no effect.
        /// </summary>
        private void SiemensClient_OnRequestEvent(object sender, int e)
        {
        }

        #region  线程服务
        /// <summary>
        /// Only sleeps in 50 ms steps until exitState is set, so CloseConnect's Join on it returns
        /// within about one step.
        /// </summary>
        private void IdleJob()
        {
            do
            {
                Thread.Sleep(50);
            } while (!this.exitState);
        }

        /// <summary>
        /// Polls the queue every 10 ms and sends at most one binding per pass, oldest first. Each
        /// binding is removed from the queue before the event is raised, so it is not retried
        /// whatever the handler does. Handlers run on this background thread, not on the UI thread.
        /// </summary>
        private void BindingJob()
        {
            do
            {
                if (this.Relationlist.Count() > 0)
                {
                    // Details holds the same SortRecord that the scan handler put into the checked
                    // event for that bag.
                    DataGroupBindingEventArgs<SortRecord> e = new DataGroupBindingEventArgs<SortRecord>(this.Relationlist.Get_Param(0).Details as SortRecord);
                    this.Relationlist.RemoveAt(0);
                    this.OnDataBindingEvent?.Invoke(this, e);
                }
                Thread.Sleep(10);
            } while (!this.exitState);
        }
        #endregion

        #region  流程控制函数
        /// <summary>
        /// Opens the scanner and then the PLC, each only if enabled, and reports each failure
        /// through OnErrorMessagedEvent. The returned flag is true only when every enabled device
        /// opened. Both worker threads are started whether or not the connections succeed.
        /// </summary>
        public bool OpenConnect(ProtocolModel scan, ProtocolModel plc)
        {
            try
            {
                bool flag = true;
                bool scanFlag = true;
                if (flag)
                {
                    if (scan.Enable)
                    {
                        if (scan.Type == ProtocolType.Serial)
                        {
                            // Serial connections are opened with 8 data bits; network connections
                            // use address and port.
                            flag = this.scanner.OpenConnect(scan.ComPort, scan.Baudrate, 8);
                        }
                        else
                        {
                            flag = this.scanner.OpenConnect(scan.IPAdress, scan.IPPort);
                        }
                        if (!flag)
                        {
                            this.OnErrorMessagedEvent?.Invoke(this, new ErrorMessagedEventArgs("阅读器连接失败,请检查参数设置和硬件连接!", null));
                            flag = false;
                        }
                    }
                    // The reader result is kept here because flag is reused for the PLC, and the
                    // return value needs both.
                    scanFlag = flag;
                    if (plc.Enable)
                    {
                        if (plc.Type == ProtocolType.Serial)
                        {
                            flag = this.siemensClient.OpenConnect(plc.ComPort, plc.Baudrate, 8);
                        }
                        else
                        {
                            flag = this.siemensClient.OpenConnect(plc.IPAdress, plc.IPPort);
                        }
                        if (!flag)
                        {
                            this.OnErrorMessagedEvent?.Invoke(this, new ErrorMessagedEventArgs("PLC连接失败,请检查参数设置和硬件连接!", null));
                            flag = false;
                        }
                        else
                        {
                            // The PLC client's own job is started only after its connection opens.
                            this.siemensClient.StartJob();
                        }
                    }
                }
                // Both threads are started even when a device failed. Bindings from
                // ManualInputData can still be queued and sent.
                this.exitState = false;
                this.idleThread = new Thread(new ThreadStart(IdleJob))
                {
                    IsBackground = true
                };
                this.idleThread.Start();
                this.bindingThread = new Thread(new ThreadStart(BindingJob))
                {
                    IsBackground = true
                };
                this.bindingThread.Start();
                // Example: reader disabled and PLC fails gives true and false, so false. Reader
                // fails and PLC opens gives false, even though the PLC job is running.
                return flag && scanFlag;
            }
            catch (Exception e)
            {
                // If the exception comes before the threads are created, OpenConnect returns with
                // no worker running.
                this.OnErrorMessagedEvent?.Invoke(this, new ErrorMessagedEventArgs("硬件连接失败,请检查参数设置和硬件连接!", e));
                return false;
            }
        }

        /// <summary>
        /// Closes the devices first, then sets exitState and waits for both threads to finish.
        /// BindingJob may still send one queued binding before it exits, and bindings still in the
        /// queue stay there.
        /// </summary>
        public void CloseConnect()
        {
            if (this.siemensClient != null)
            {
                this.siemensClient.StopJob();
                this.siemensClient.CloseConnect();
            }
            if (this.scanner != null)
            {
                this.scanner.CloseConnect();
            }
            this.exitState = true;
            // Processes pending UI messages once before blocking on the joins.
            Application.DoEvents();
            if (this.idleThread != null)
            {
                this.idleThread.Join();
            }
            if (this.bindingThread != null)
            {
                this.bindingThread.Join();
            }
        }

        /// <summary>
        /// Starts reading, then sends 0xA1 to the PLC and sets WorkingState. The result is always
        /// true; exceptions from the reader or the PLC are not caught here and reach the caller,
        /// unlike in StopJob.
        /// </summary>
        public bool StartJob()
        {
            // A short pause and one message pump run before the reader is started.
            Thread.Sleep(50);
            Application.DoEvents();
            this.scanner.StartJob();
            siemensClient.SetCommand(0xA1);
            this.WorkingState = true;
            return true;
        }

        /// <summary>
        /// WorkingState is cleared first, so it reads false even if stopping the scanner or sending
        /// 0xA2 throws. Such an exception is reported through OnErrorMessagedEvent.
        /// </summary>
        public void StopJob()
        {
            try
            {
                this.WorkingState = false;
                this.scanner.StopJob();
                this.siemensClient.SetCommand(0xA2);
            }
            catch (Exception e)
            {
                this.OnErrorMessagedEvent?.Invoke(this, new ErrorMessagedEventArgs("停止分拣失败,请检查硬件连接!", e));
            }
        }

        /// <summary>
        /// Sends 0xDE to the PLC.
        /// </summary>
        public void SoftAlarm()
        {
            this.siemensClient.SetCommand(0xDE);
        }

        /// <summary>
        /// Sends 0xDF to the PLC. Counters and WorkingState are left as they are.
        /// </summary>
        public void SoftReset()
        {
            this.siemensClient.SetCommand(0xDF);
        }

        /// <summary>
        /// Logs the typed code, then runs it through the scan handler with the reader as sender. It
        /// is counted, duplicate-checked, routed and reported exactly like a scan, including any
        /// comma-separated parts.
        /// </summary>
        public void ManualInputData(string data)
        {
            RecordManager.LogInformation("手动输入血浆编号:" + data);
            this.Scanner_OnReceivedEvent(this.scanner, data);
        }

        #endregion
    }

    /// <summary>
    /// Request and reply for OnPrintMessagedEvent. The sender fills Index with the number of boxes
    /// opened on that channel before this one, Count with bags per box and Type with the group type
    /// as an int. The handler writes Value and Number back on the same object.
    /// </summary>
    public class DataGenerationEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves Type at 0.
        /// </summary>
        public DataGenerationEventArgs(int index, int count)
        {
            Index = index;
            Count = count;
        }

        public DataGenerationEventArgs(int index, int count, int type)
        {
            Index = index;
            Count = count;
            Type = type;
        }

        /// <summary>
        /// Boxes already opened on the channel, so 0 for its first box.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Bags per box, taken from WorkTask.Lv1GradePackageNumbers.
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// The EGroupDataType of the bag that opened the box, cast to int.
        /// </summary>
        public int Type { get; private set; }

        /// <summary>
        /// Box code written by the handler. It becomes the channel's CurrentCode, the record's
        /// boxNo and the binding's ParentCode.
        /// </summary>
        public string Value { get;  set; }

        /// <summary>
        /// Box number written by the handler. It becomes the channel's CurrentBoxNo and the
        /// record's SortBoxNo.
        /// </summary>
        public string Number { get; set; }
    }
}
