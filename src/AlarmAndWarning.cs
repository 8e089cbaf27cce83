/*
 * Holds one alarm or warning record for display: the code and set/reset state inside an AlarmUnit,
 * plus serial number, optional occurrence time, name and description.
 */
using System;

namespace JALVORIO.NVC_3000.MONITOR
{
    public class AlarmAndWarning
    {
        public AlarmUnit AUnit
        {
            get;
            set;
        }
        public string SerialNo
        {
            get;
            set;
        }
        /// <summary>
        /// Null for catalog templates; SetAlarmData supplies a time when it builds a record.
        /// </summary>
        public DateTime? OccurrenceTime 
        { 
            get; 
            set; 
        }
        public string Name 
        { 
            get; 
            set; 
        }
        public string Sense 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Builds a fresh AlarmUnit from the integer code and state; the cast to enumAlarm accepts
        /// any integer, including one with no named member.
        /// </summary>
        public AlarmAndWarning(string serial_no, int id, enumSetReset sr, DateTime? occurrence_time, string name, string sense)
        {
            AlarmUnit _au_ = new AlarmUnit();
            _au_.Alarm = (enumAlarm)id;
            _au_.Info = sr;
            SerialNo = serial_no;
            AUnit = _au_;
            OccurrenceTime = occurrence_time;
            Name = name;
            Sense = sense;
        }
    }

}
