/*
 * Builds framed serial commands for the controller, queues them and writes them to the UART, then
 * decodes the controller's replies into the application's typed tables. Every public command
 * method rebuilds the command registry, clears QueueFrameSend, queues one or more frames, and
 * calls SEND_FRAME_QUEUE. Each frame is produced by Communication.START/SEND/STOP with a CRC value
 * passed by ref, and is then moved out of Communication.QueueSend by ADD_FRAME or ADD_NEW_FRAME.
 * SEND_FRAME_QUEUE sends only the frame at the head of the queue, so the rest of a sequence waits
 * until it is called again. Replies take the opposite path: GetCommunication copies
 * Communication.QueueReceive, skips four bytes and dispatches on Communication.KodRozkazu to a
 * GET_Recived_* parser, which reads 16-bit fields high byte first. All state is static and shared
 * by these methods.
 */
using SR300;
using SR300.Functions;
using SR300.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using static SR300.Komunikacja.Rozkaz;

namespace SR300.Komunikacja {
    /// <summary>
    /// Static class with no instances: the two send queues, the flags and the typed tables below
    /// are shared by every command method and every reply parser.
    /// </summary>
    internal class Frame {
        /// <summary>
        /// Whole frames waiting to go out, one byte array per frame, in send order. ADD_FRAME
        /// appends to the tail, ADD_NEW_FRAME puts a frame at the front, and GET_ELEMENT_QUEUE
        /// takes the head. Each command method clears this queue first, so any frames still waiting
        /// from an earlier sequence are dropped when a new command starts.
        /// </summary>
        public static Queue<byte[]> QueueFrameSend = new Queue<byte[]>();
        /// <summary>
        /// Byte-level staging buffer for the frame being sent. GET_ELEMENT_QUEUE appends the head
        /// frame's bytes, SHOW_ON_LIST reads them without removing any, and SEND_TO_PORT drains it.
        /// </summary>
        public static Queue<byte> QueueFrameSendCopy = new Queue<byte>();
        /// <summary>
        /// SET_COMMAND sets these three flags to false before it builds its sequence; nothing in
        /// this class sets them to true.
        /// </summary>
        public static bool inputOK = false;
        public static bool outputOK = false;
        public static bool configOK = false;
        /// <summary>
        /// These typed tables serve the SAVE_* methods mainly as row factories. Those methods call
        /// NewT...Row to get a typed row, fill it and queue it, but never add it to the table.
        /// harmonogramTable also receives rows on the reply path, from GET_Recived_Harmonogram.
        /// </summary>
        public static dsKomunikacja.TConfigParametersDataTable configParametersDataTable = new dsKomunikacja.TConfigParametersDataTable();
        public static dsKomunikacja.TDataOwnerDataTable dataOwnerDataTable = new dsKomunikacja.TDataOwnerDataTable();
        public static dsKomunikacja.TInputDataSetDataTable inputDataSetDataTable = new dsKomunikacja.TInputDataSetDataTable();
        public static dsKomunikacja.TOutputDataSetDataTable outputDataSetDataTable = new dsKomunikacja.TOutputDataSetDataTable();
        public static dsKomunikacja.TTimeDataDataTable timeDataDataTable = new dsKomunikacja.TTimeDataDataTable();
        public static dsKomunikacja.THarmonogramDataTable harmonogramTable = new dsKomunikacja.THarmonogramDataTable();
        /// <summary>
        /// SAVE_DATA creates its rows from this table, not from timeDataDataTable, although both
        /// have the same row type.
        /// </summary>
        public static dsKomunikacja.TTimeDataDataTable dataTable = new dsKomunikacja.TTimeDataDataTable();
        /// <summary>
        /// Registry of command codes, each with a per-record size, a Typ category and a display
        /// name. CreateCommandTable clears and refills it at the start of every command method.
        /// </summary>
        public static dsKomunikacja.CommandDataTable commandTable = new dsKomunikacja.CommandDataTable();
        /// <summary>
        /// Gate for SHOW_ON_LIST. Every command method sets it to true just before
        /// SEND_FRAME_QUEUE, so the outgoing bytes are echoed whenever a list control is passed in.
        /// </summary>
        public static bool showOnList = false;

        /// <summary>
        /// Full configuration upload. Frames are queued in a fixed order: the flash erase first,
        /// then inputs, outputs, configuration, schedule frames, owner data, the PC's current time,
        /// and the reinitialization request last. This puts the erase ahead of all data frames and
        /// the reinitialization after them. A SAVE_* step that throws shows its message and adds no
        /// frames from the failing loop, and the sequence carries on with the next step. Only the
        /// erase frame is sent by this call.
        /// </summary>
        public static void SET_COMMAND(ManagerWatkuKomunikacji m_managerWatkuKomunikacji, DevExpress.XtraEditors.ListBoxControl list) {
            inputOK = false;
            outputOK = false;
            configOK = false;
            CreateCommandTable();
            QueueFrameSend.Clear();
            ERASE_FLASH();
            SAVE_INPUT();
            SAVE_OUTPUT();
            SAVE_CONFIG_PARAMETERS();
            SAVE_HARMONOGRAM();
            SAVE_DATA_OWNER();

            // DataCzas.Data is replaced by a single row holding the PC clock at this moment.
            // SAVE_DATA below therefore sends exactly one time record (IL_Dane 7), and any time
            // previously read from the device is discarded.
            DataCzas.Data.Clear();
            ds.TimeDataRow row = DataCzas.Data.NewTimeDataRow();
            row.ID = 1;
            row.timeData = DateTime.Now;
            DataCzas.Data.AddTimeDataRow(row);

            SAVE_DATA();
            REINITIALIZATION_LOGIC();
            showOnList = true;
            SEND_FRAME_QUEUE(m_managerWatkuKomunikacji, list);
        }

        /// <summary>
        /// Sends only the time records currently held in DataCzas.Data and leaves the other
        /// structures alone. Unlike SET_COMMAND, it does not refresh the table from the PC clock.
        /// With an empty table SAVE_DATA queues nothing, so SEND_FRAME_QUEUE finds no frame and
        /// writes nothing.
        /// </summary>
        public static void SET_COMMAND_DATA(ManagerWatkuKomunikacji m_managerWatkuKomunikacji, DevExpress.XtraEditors.ListBoxControl list) {
            CreateCommandTable();
            QueueFrameSend.Clear();
            SAVE_DATA();
            showOnList = true;
            SEND_FRAME_QUEUE(m_managerWatkuKomunikacji, list);
        }

        /// <summary>
        /// Requests the device's date and time. The reply reaches GET_Recived_Data through
        /// GetCommunication. This method clears this class's own input and output tables, while
        /// GET_COMMAND clears the ones in DaneKomunikacja.
        /// </summary>
        public static void GET_COMMAND_DATA(ManagerWatkuKomunikacji m_managerWatkuKomunikacji, DevExpress.XtraEditors.ListBoxControl list) {
            outputDataSetDataTable.Clear();
            inputDataSetDataTable.Clear();
            CreateCommandTable();
            QueueFrameSend.Clear();
            // This is the only request in the file built with element count 1; the structure, log,
            // version and state reads use 0.
            GET_FRAME((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_SET_TIME_AND_DATA, 1, false);
            showOnList = true;
            SEND_FRAME_QUEUE(m_managerWatkuKomunikacji, list);
        }

        /// <summary>
        /// Full configuration download: one read request each for inputs, outputs, configuration,
        /// schedules 1 to 4 and owner data, queued in that order. The owner request comes last. Its
        /// parser, GET_Recived_DataOwner, is the one that triggers the follow-up calls
        /// WczytajKonfiguracje, WprowadzWejsciaWyjscia, WczytajStrefy and the others.
        /// </summary>
        public static void GET_COMMAND(ManagerWatkuKomunikacji m_managerWatkuKomunikacji, DevExpress.XtraEditors.ListBoxControl list) {
            CreateCommandTable();
            QueueFrameSend.Clear();
            // The input and output parsers append rows to DaneKomunikacja's tables, so the tables
            // are emptied here; otherwise a repeated download would add its rows on top of the old
            // ones.
            DaneKomunikacja.outputDataSetDataTable.Clear();
            DaneKomunikacja.inputDataSetDataTable.Clear();
            GET_FRAME((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_INPUT, 0, false);
            GET_FRAME((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_OUTPUT, 0, false);
            GET_FRAME((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_CONFIG, 0, false);
            // Harmonogram is cleared before the four schedule requests because
            // GET_Recived_Harmonogram imports each reply into it with ImportRow instead of
            // replacing its contents.
            Harmonogram.Clear();
            GET_FRAME((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_1, 0, false);
            GET_FRAME((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_2, 0, false);
            GET_FRAME((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_3, 0, false);
            GET_FRAME((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_4, 0, false);
            GET_FRAME((ushort)ROZKAZY.COM_GET_DATA_OWNER, 0, false);
            showOnList = true;
            SEND_FRAME_QUEUE(m_managerWatkuKomunikacji, list);
        }

        /// <summary>
        /// Polls the live states, inputs first and then outputs. Each reply is a fixed block of 45
        /// input bytes or 35 output bytes. The parser reads that block after skipping four bytes,
        /// on top of the four GetCommunication already skipped.
        /// </summary>
        public static void GET_ACTUAL_STATES(ManagerWatkuKomunikacji m_managerWatkuKomunikacji, DevExpress.XtraEditors.ListBoxControl list) {
            CreateCommandTable();
            QueueFrameSend.Clear();
            GET_FRAME((ushort)ROZKAZY.COM_GET_DATA_INPUTS_ACTUAL_STATES, 0, false);
            GET_FRAME((ushort)ROZKAZY.COM_GET_DATA_OUTPUTS_ACTUAL_STATES, 0, false);
            showOnList = true;
            SEND_FRAME_QUEUE(m_managerWatkuKomunikacji, list);
        }

        /// <summary>
        /// Reads the event log. GET_Recived_Log appends the decoded rows to Log.tableLog and then
        /// relabels every row the table holds.
        /// </summary>
        public static void GET_COMMAND_LOG(ManagerWatkuKomunikacji m_managerWatkuKomunikacji, DevExpress.XtraEditors.ListBoxControl list) {
            CreateCommandTable();
            QueueFrameSend.Clear();
            GET_FRAME((ushort)ROZKAZY.COM_GET_LOGS, 0, false);
            showOnList = true;
            SEND_FRAME_QUEUE(m_managerWatkuKomunikacji, list);
        }

        /// <summary>
        /// Sends COM_CLEAR_LOGS with element count 0; GET_COMMAND_LOG_CLEAR_1 differs only in
        /// sending 1. GetCommunication has no case for this code, so no reply to it is parsed here.
        /// </summary>
        public static void GET_COMMAND_LOG_CLEAR_0(ManagerWatkuKomunikacji m_managerWatkuKomunikacji, DevExpress.XtraEditors.ListBoxControl list) {
            CreateCommandTable();
            QueueFrameSend.Clear();
            GET_FRAME((ushort)ROZKAZY.COM_CLEAR_LOGS, 0, false);
            showOnList = true;
            SEND_FRAME_QUEUE(m_managerWatkuKomunikacji, list);
        }

        public static void GET_COMMAND_LOG_CLEAR_1(ManagerWatkuKomunikacji m_managerWatkuKomunikacji, DevExpress.XtraEditors.ListBoxControl list) {
            CreateCommandTable();
            QueueFrameSend.Clear();
            GET_FRAME((ushort)ROZKAZY.COM_CLEAR_LOGS, 1, false);
            showOnList = true;
            SEND_FRAME_QUEUE(m_managerWatkuKomunikacji, list);
        }

        /// <summary>
        /// Queues the clear request followed by a version read. Only the clear frame is sent now;
        /// the version request waits in QueueFrameSend for the next SEND_FRAME_QUEUE call.
        /// </summary>
        public static void GET_COMMAND_CLEAR_CONFIGURATION(ManagerWatkuKomunikacji m_managerWatkuKomunikacji, DevExpress.XtraEditors.ListBoxControl list) {
            CreateCommandTable();
            QueueFrameSend.Clear();
            GET_FRAME((ushort)ROZKAZY.COM_CLEAR_CONFIGURATION, 0, false);
            GET_FRAME((ushort)ROZKAZY.COM_GET_VERSION, 0, false);
            showOnList = true;
            SEND_FRAME_QUEUE(m_managerWatkuKomunikacji, list);
        }

        /// <summary>
        /// Single version read; GET_Recived_Version clears Version.version and refills it from the
        /// reply.
        /// </summary>
        public static void GET_COMMAND_VERSION(ManagerWatkuKomunikacji m_managerWatkuKomunikacji, DevExpress.XtraEditors.ListBoxControl list) {
            CreateCommandTable();
            QueueFrameSend.Clear();
            GET_FRAME((ushort)ROZKAZY.COM_GET_VERSION, 0, false);
            showOnList = true;
            SEND_FRAME_QUEUE(m_managerWatkuKomunikacji, list);
        }

        /// <summary>
        /// Sends at most one frame, the head of QueueFrameSend; any bytes still left in
        /// QueueFrameSendCopy go out ahead of it. Nothing happens when the manager is null or its
        /// UartDriver reports communication switched off, and the queue is then left as it was. Any
        /// exception on this path is caught and dropped, so the caller gets no signal that a write
        /// failed. A multi-frame sequence needs one call per frame.
        /// </summary>
        public static void SEND_FRAME_QUEUE(ManagerWatkuKomunikacji m_managerWatkuKomunikacji, DevExpress.XtraEditors.ListBoxControl lista) {
            try {
                if ((m_managerWatkuKomunikacji != null) && (m_managerWatkuKomunikacji.UartDriver.KomunikacjaZalaczona == true)) {
                    GET_ELEMENT_QUEUE();
                    // The bytes are echoed to the list before SEND_TO_PORT runs because
                    // SEND_TO_PORT empties QueueFrameSendCopy; in the reverse order the list would
                    // receive nothing.
                    if (lista != null) {
                        SHOW_ON_LIST(QueueFrameSendCopy, lista);
                    }
                    SEND_TO_PORT(m_managerWatkuKomunikacji, QueueFrameSendCopy);
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Appends the bytes of the head frame to the end of QueueFrameSendCopy and removes that
        /// frame from QueueFrameSend. Example: frames [A (12 bytes), B] leave the copy 12 bytes
        /// longer and QueueFrameSend holding [B]. If QueueFrameSend is empty, the copy is not
        /// touched.
        /// </summary>
        private static void GET_ELEMENT_QUEUE() {
            if (QueueFrameSend.Count > 0) {
                foreach (byte b in QueueFrameSend.Dequeue()) {
                    QueueFrameSendCopy.Enqueue(b);
                }
            }
        }

        /// <summary>
        /// Writes the queue to the UART one byte at a time through sendByte, then flushes the
        /// port's base stream. An empty queue skips all of this, including the discard.
        /// </summary>
        public static void SEND_TO_PORT(ManagerWatkuKomunikacji m_managerWatkuKomunikacji, Queue<byte> queue) {
            if (queue.Count > 0) {
                // DiscardOutBuffer removes bytes still waiting in the serial port's output buffer,
                // so no pending output goes out ahead of this frame.
                m_managerWatkuKomunikacji.UartDriver.SerialPort.DiscardOutBuffer();
                do {
                    byte b = queue.Dequeue();
                    m_managerWatkuKomunikacji.UartDriver.sendByte(b);
                }
                while (queue.Count > 0);
                m_managerWatkuKomunikacji.UartDriver.SerialPort.BaseStream.Flush();
            }
        }

        /// <summary>
        /// Builds a fixed frame with code COM_INIT_ERASE_FLASH, data count 1 and no payload fields.
        /// The CRC begins at CRC_START_VALUE and is passed by ref through START and each SEND, and
        /// STOP receives the final value. ADD_FRAME then moves the accumulated bytes from
        /// Communication.QueueSend into QueueFrameSend.
        /// </summary>
        public static void ERASE_FLASH() {
            ushort CRC = CUartTransmissionInfo.CRC_START_VALUE;
            // START's second argument is 1 in every builder except SAVE_CONFIG_PARAMETERS, which
            // passes the number of records in the frame.
            Communication.START(ref CRC, 1);
            Communication.SEND(ref CRC, (ushort)ROZKAZY.COM_INIT_ERASE_FLASH);
            Communication.SEND(ref CRC, (ushort)1); // IL_Dane
            Communication.STOP(CRC);
            ADD_FRAME();
        }

        /// <summary>
        /// Same shape as ERASE_FLASH, with COM_REINITIALIZATION_LOGIC. SET_COMMAND queues it last,
        /// so it comes after every data frame of the upload.
        /// </summary>
        public static void REINITIALIZATION_LOGIC() {
            ushort CRC = CUartTransmissionInfo.CRC_START_VALUE;
            Communication.START(ref CRC, 1);
            Communication.SEND(ref CRC, (ushort)ROZKAZY.COM_REINITIALIZATION_LOGIC);
            Communication.SEND(ref CRC, (ushort)1); // IL_Dane
            Communication.STOP(CRC);
            ADD_FRAME();
        }

        /// <summary>
        /// Builds a header-only frame from a caller's code and count and always appends it to the
        /// tail. It produces the same frame as GET_FRAME with newElement false.
        /// </summary>
        public static void INIT_FRAME(ushort init_command, ushort element_count) {
            ushort CRC = CUartTransmissionInfo.CRC_START_VALUE;
            Communication.START(ref CRC, 1);
            Communication.SEND(ref CRC, init_command);
            Communication.SEND(ref CRC, element_count);
            Communication.STOP(CRC);
            ADD_FRAME();
        }

        /// <summary>
        /// Builds a header-only frame. newElement picks its place: false appends it in normal
        /// order, true puts it ahead of all queued frames so it is sent next. Every call in this
        /// class passes false.
        /// </summary>
        public static void GET_FRAME(ushort init_command, ushort element_count, bool newElement)
        {
            ushort CRC = CUartTransmissionInfo.CRC_START_VALUE;
            Communication.START(ref CRC, 1);
            Communication.SEND(ref CRC, init_command);
            Communication.SEND(ref CRC, element_count);
            Communication.STOP(CRC);
            if (newElement)
            {
                ADD_NEW_FRAME();
            }
            else
            {
                ADD_FRAME();
            }
        }

        /// <summary>
        /// Takes a snapshot of Communication.QueueSend as an array and then clears it, so each
        /// frame holds exactly the bytes produced since the previous ADD_FRAME or ADD_NEW_FRAME.
        /// Bytes left in QueueSend without a following ADD call would end up in the next frame.
        /// </summary>
        private static void ADD_FRAME() {
            QueueFrameSend.Enqueue(Communication.QueueSend.ToArray());
            Communication.QueueSend.Clear();
        }

        /// <summary>
        /// Rebuilds QueueFrameSend with the new frame first. The queued frames are copied out, the
        /// queue is cleared, the new frame is enqueued, and the old frames are re-enqueued in their
        /// original order. Example: [A, B] plus a new frame C becomes [C, A, B].
        /// </summary>
        private static void ADD_NEW_FRAME() {
            byte[][] elements = QueueFrameSend.ToArray();
            QueueFrameSend.Clear();
            QueueFrameSend.Enqueue(Communication.QueueSend.ToArray());
            Communication.QueueSend.Clear();
            foreach (var item in elements) {
                QueueFrameSend.Enqueue(item);
            }
        }

        /// <summary>
        /// Adds each byte of the queue as its own decimal string item, so 0x1F appears as "31".
        /// Enumerating the queue does not remove bytes, and nothing is added unless showOnList is
        /// true.
        /// </summary>
        public static void SHOW_ON_LIST(Queue<byte> queue, DevExpress.XtraEditors.ListBoxControl list) {
            if (showOnList == true) {
                foreach (byte item in queue) {
                    list.Items.Add(item.ToString());
                }
            }
        }

        /// <summary>
        /// Builds the input-structure upload frames from the rows in InputKomunikacja.input after
        /// InputKomunikacja.Init() has run. Convert.ToByte throws OverflowException for values
        /// above 255. That exception is caught below and shown through _Message.Error, and no input
        /// frame is added, because conversion finishes before the first frame is built.
        /// </summary>
        public static void SAVE_INPUT() {
            try {
                InputKomunikacja.Init();
                if (InputKomunikacja.input.Count > 0)
                {
                    Queue<dsKomunikacja.TInputDataSetRow> queue = new Queue<dsKomunikacja.TInputDataSetRow>();

                    foreach (dsKomunikacja.TInputDataSetRow element in InputKomunikacja.input.Rows)
                    {
                        dsKomunikacja.TInputDataSetRow row = inputDataSetDataTable.NewTInputDataSetRow();
                        row.zoneId = Convert.ToByte(element.zoneId);
                        row.inputId = Convert.ToByte(element.inputId);
                        row.inputState = Convert.ToByte(element.inputState);
                        row.inputsRelation = Convert.ToByte(element.inputsRelation);
                        row.eventFlag = Convert.ToByte(element.eventFlag);
                        row.crc = Convert.ToUInt16(element.crc);
                        queue.Enqueue(row);
                    }
                    // Each pass emits one frame of up to 144 records, with IL_Dane = records × 7.
                    // Example: 300 rows give frames of 144, 144 and 12 records, with IL_Dane 1008,
                    // 1008 and 84. The enclosing count check ensures at least one row, so this
                    // do/while never emits an empty frame.
                    do {
                        // The frame CRC starts again from CRC_START_VALUE for every frame, so its
                        // value covers only that frame's calls.
                        ushort CRC = CUartTransmissionInfo.CRC_START_VALUE;
                        ushort liczba = (ushort)(queue.Count >= 144 ? 144 : queue.Count);
                        Communication.START(ref CRC, 1);
                        Communication.SEND(ref CRC, (ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_INPUT);
                        Communication.SEND(ref CRC, (ushort)(liczba * 7)); // IL_Dane
                        
                        // This field order is the wire layout that GET_Recived_Input reads back:
                        // five single-byte fields, then the 16-bit crc, which the parser takes
                        // high byte first.
                        for (int i = 0; i < liczba; i++) {
                            dsKomunikacja.TInputDataSetRow row = queue.Dequeue();
                            Communication.SEND(ref CRC, row.zoneId);
                            Communication.SEND(ref CRC, row.inputId);
                            Communication.SEND(ref CRC, row.inputState);
                            Communication.SEND(ref CRC, row.inputsRelation);
                            Communication.SEND(ref CRC, row.eventFlag);
                            Communication.SEND(ref CRC, row.crc);
                        }

                        Communication.STOP(CRC);
                        ADD_FRAME();
                    }
                    while (queue.Count > 0);
                }
            }
            catch (Exception msg)
            {
                _Message.Error(msg.Message);
            }
        }

        /// <summary>
        /// Same pattern as SAVE_INPUT, for outputs: up to 101 records per frame and 10 bytes per
        /// record. Example: 250 outputs give frames of 101, 101 and 48 records, with IL_Dane 1010,
        /// 1010 and 480. A conversion overflow is caught and shown, and no output frame is added.
        /// </summary>
        public static void SAVE_OUTPUT() {
            try {
                OutputKomunikacja.Init();
                if (OutputKomunikacja.output.Count > 0) {
                    Queue<dsKomunikacja.TOutputDataSetRow> queue = new Queue<dsKomunikacja.TOutputDataSetRow>();

                    foreach (dsKomunikacja.TOutputDataSetRow element in OutputKomunikacja.output.Rows) {
                        dsKomunikacja.TOutputDataSetRow row = outputDataSetDataTable.NewTOutputDataSetRow();
                        row.zoneId = Convert.ToByte(element.zoneId);
                        row.eventFlag = Convert.ToByte(element.eventFlag);
                        row.outputId = Convert.ToByte(element.outputId);
                        row.outputState = Convert.ToByte(element.outputState);
                        row.delayTimeSek = Convert.ToUInt16(element.delayTimeSek);
                        row.setTimeSek = Convert.ToUInt16(element.setTimeSek);
                        row.crc = Convert.ToUInt16(element.crc);
                        queue.Enqueue(row);
                    }

                    do {
                        ushort CRC = CUartTransmissionInfo.CRC_START_VALUE;
                        ushort liczba = (ushort)(queue.Count >= 101 ? 101 : queue.Count);
                        Communication.START(ref CRC, 1);
                        Communication.SEND(ref CRC, (ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_OUTPUT);
                        Communication.SEND(ref CRC, (ushort)(liczba * 10)); // IL_Dane

                        for (int i = 0; i < liczba; i++) {
                            dsKomunikacja.TOutputDataSetRow row = queue.Dequeue();
                            // This order must match GET_Recived_Output: four 8-bit fields (zoneId,
                            // eventFlag, outputId, outputState), then delayTimeSek, setTimeSek and
                            // crc as 16-bit values.
                            Communication.SEND(ref CRC, row.zoneId);
                            Communication.SEND(ref CRC, row.eventFlag);
                            Communication.SEND(ref CRC, row.outputId);
                            Communication.SEND(ref CRC, row.outputState);
                            Communication.SEND(ref CRC, row.delayTimeSek);
                            Communication.SEND(ref CRC, row.setTimeSek);
                            Communication.SEND(ref CRC, row.crc);
                        }
                        Communication.STOP(CRC);
                        ADD_FRAME();
                    }
                    while (queue.Count > 0);
                }
            }
            catch (Exception msg) {
                _Message.Error(msg.Message);
            }
        }

        /// <summary>
        /// Uploads the configuration rows. Unlike the other SAVE_* methods, it computes each
        /// record's checksum itself. It also packs up to 15 records into one frame, with START
        /// given that record count and every record carrying its own command code and IL_Dane.
        /// UstawieniaForm.UstawUstawienia() is called before the rows are read, and only when the
        /// table has rows.
        /// </summary>
        public static void SAVE_CONFIG_PARAMETERS() {
            try {
                if (ConfigParameters.table.Count > 0) {
                    UstawieniaForm.UstawUstawienia();
                    Queue<dsKomunikacja.TConfigParametersRow> queue = new Queue<dsKomunikacja.TConfigParametersRow>();

                    foreach (ds.ConfigParametersRow element in ConfigParameters.table.Rows) {
                        dsKomunikacja.TConfigParametersRow row = configParametersDataTable.NewTConfigParametersRow();
                        // This CRC is the per-record checksum and is separate from the frame CRC
                        // declared in the send loop below. A field added to the record must go
                        // into this Communication.CRC sequence and into the SEND sequence at the
                        // same position, so both cover the same values in the same order.
                        ushort CRC = CUartTransmissionInfo.CRC_START_VALUE;
                        row.x1outputTimeAlarmOpeningSec = Convert.ToUInt32(element.x1outputTimeAlarmOpeningSec);
                        Communication.CRC(ref CRC, row.x1outputTimeAlarmOpeningSec);
                        row.x1outputTimeClosingSec = Convert.ToUInt32(element.x1outputTimeClosingSec);
                        Communication.CRC(ref CRC, row.x1outputTimeClosingSec);
                        row.ventZone1maxVentilationTimeTenthSec = Convert.ToUInt32(element.ventZone1maxVentilationTimeTenthSec);
                        Communication.CRC(ref CRC, row.ventZone1maxVentilationTimeTenthSec);

                        row.x2outputTimeAlarmOpeningSec = Convert.ToUInt32(element.x2outputTimeAlarmOpeningSec);
                        Communication.CRC(ref CRC, row.x2outputTimeAlarmOpeningSec);
                        row.x2outputTimeClosingSec = Convert.ToUInt32(element.x2outputTimeClosingSec);
                        Communication.CRC(ref CRC, row.x2outputTimeClosingSec);
                        row.ventZone2maxVentilationTimeTenthSec = Convert.ToUInt32(element.ventZone2maxVentilationTimeTenthSec);
                        Communication.CRC(ref CRC, row.ventZone2maxVentilationTimeTenthSec);

                        row.x3outputTimeAlarmOpeningSec = Convert.ToUInt32(element.x3outputTimeAlarmOpeningSec);
                        Communication.CRC(ref CRC, row.x3outputTimeAlarmOpeningSec);
                        row.x3outputTimeClosingSec = Convert.ToUInt32(element.x3outputTimeClosingSec);
                        Communication.CRC(ref CRC, row.x3outputTimeClosingSec);
                        row.ventZone3maxVentilationTimeTenthSec = Convert.ToUInt32(element.ventZone3maxVentilationTimeTenthSec);
                        Communication.CRC(ref CRC, row.ventZone3maxVentilationTimeTenthSec);

                        row.x4outputTimeAlarmOpeningSec = Convert.ToUInt32(element.x4outputTimeAlarmOpeningSec);
                        Communication.CRC(ref CRC, row.x4outputTimeAlarmOpeningSec);
                        row.x4outputTimeClosingSec = Convert.ToUInt32(element.x4outputTimeClosingSec);
                        Communication.CRC(ref CRC, row.x4outputTimeClosingSec);
                        row.ventZone4maxVentilationTimeTenthSec = Convert.ToUInt32(element.ventZone4maxVentilationTimeTenthSec);
                        Communication.CRC(ref CRC, row.ventZone4maxVentilationTimeTenthSec);

                        row.defaultOutputStates1 = Convert.ToUInt32(element.defaultOutputStates1);
                        Communication.CRC(ref CRC, row.defaultOutputStates1);
                        row.defaultOutputStates2 = Convert.ToUInt32(element.defaultOutputStates2);
                        Communication.CRC(ref CRC, row.defaultOutputStates2);

                        row.batteryWorkingInputId = Convert.ToByte(element.batteryWorkingInputId);
                        Communication.CRC(ref CRC, row.batteryWorkingInputId);
                        row.workConfirmationOutputId = Convert.ToByte(element.workConfirmationOutputId);
                        Communication.CRC(ref CRC, row.workConfirmationOutputId);
                        row.ventilationActiveOutputSignalizationId = Convert.ToByte(element.ventilationActiveOutputSignalizationId);
                        Communication.CRC(ref CRC, row.ventilationActiveOutputSignalizationId);

                        row.alarmActivePowerSupply = Convert.ToByte(element.alarmActivePowerSupply);
                        Communication.CRC(ref CRC, row.alarmActivePowerSupply);
                        
                        row.holdersType = Convert.ToByte(element.holdersType);
                        Communication.CRC(ref CRC, row.holdersType);

                        row.trybSerwisowy = Convert.ToByte(element.trybSerwisowy);
                        Communication.CRC(ref CRC, row.trybSerwisowy);

                        row.odwrotnaPolaryzacja = Convert.ToByte(element.odwrotnaPolaryzacja);
                        Communication.CRC(ref CRC, row.odwrotnaPolaryzacja);
                        
                        // The record's crc comes only from the computation above; the crc column
                        // of ConfigParameters.table is not read.
                        row.crc = CRC;
                        queue.Enqueue(row);
                    }
                    // Example: 20 configuration rows give one frame with 15 records (START count
                    // 15) and a second frame with 5.
                    do {
                        ushort CRC = CUartTransmissionInfo.CRC_START_VALUE;
                        ushort liczba = (ushort)(queue.Count >= 15 ? 15 : queue.Count);
                        Communication.START(ref CRC, liczba);

                        for (int j = 0; j < liczba; j++) {
                            dsKomunikacja.TConfigParametersRow row = queue.Dequeue();
                            // The command code and IL_Dane 65 are written inside the loop, once
                            // per record, not once per frame as in SAVE_INPUT. 65 is also the size
                            // GET_Recived_Config_Parameters requires and the DataCount that
                            // CreateCommandTable registers for this code.
                            Communication.SEND(ref CRC, (ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_CONFIG);
                            Communication.SEND(ref CRC, (ushort)65); // IL_Dane
                            Communication.SEND(ref CRC, row.x1outputTimeAlarmOpeningSec);
                            Communication.SEND(ref CRC, row.x1outputTimeClosingSec);
                            Communication.SEND(ref CRC, row.ventZone1maxVentilationTimeTenthSec);

                            Communication.SEND(ref CRC, row.x2outputTimeAlarmOpeningSec);
                            Communication.SEND(ref CRC, row.x2outputTimeClosingSec);
                            Communication.SEND(ref CRC, row.ventZone2maxVentilationTimeTenthSec);

                            Communication.SEND(ref CRC, row.x3outputTimeAlarmOpeningSec);
                            Communication.SEND(ref CRC, row.x3outputTimeClosingSec);
                            Communication.SEND(ref CRC, row.ventZone3maxVentilationTimeTenthSec);

                            Communication.SEND(ref CRC, row.x4outputTimeAlarmOpeningSec);
                            Communication.SEND(ref CRC, row.x4outputTimeClosingSec);
                            Communication.SEND(ref CRC, row.ventZone4maxVentilationTimeTenthSec);

                            Communication.SEND(ref CRC, row.defaultOutputStates1);
                            Communication.SEND(ref CRC, row.defaultOutputStates2);

                            Communication.SEND(ref CRC, row.batteryWorkingInputId);
                            Communication.SEND(ref CRC, row.workConfirmationOutputId);
                            Communication.SEND(ref CRC, row.ventilationActiveOutputSignalizationId);

                            Communication.SEND(ref CRC, row.alarmActivePowerSupply);

                            Communication.SEND(ref CRC, row.holdersType);

                            Communication.SEND(ref CRC, row.trybSerwisowy);

                            Communication.SEND(ref CRC, row.odwrotnaPolaryzacja);
                            Communication.SEND(ref CRC, row.crc);
                        }

                        Communication.STOP(CRC);
                        ADD_FRAME();
                    }
                    while (queue.Count > 0);
                }
            }
            catch (Exception msg) {
                _Message.Error(msg.Message);
            }
        }

        /// <summary>
        /// Sends one frame per schedule row and picks the set-schedule command from ZoneID 1 to 4.
        /// Each record has seven groups of four 16-bit values (between ventilations, ventilation
        /// active, start, stop), then ZoneActivated and a checksum, announced as IL_Dane 59. The
        /// crc column of the source row is read here, but the send loop below replaces it.
        /// </summary>
        public static void SAVE_HARMONOGRAM() {
            try {
                if (Harmonogram.table.Count > 0)
                {
                    Queue<dsKomunikacja.THarmonogramRow> queue = new Queue<dsKomunikacja.THarmonogramRow>();
                    
                    foreach (ds.HarmonogramRow element in Harmonogram.table.Rows)
                    {
                        dsKomunikacja.THarmonogramRow row = harmonogramTable.NewTHarmonogramRow();
                        row.BetweenVentilations1 = Convert.ToUInt16(element.BetweenVentilations1);
                        row.VentilationActive1 = Convert.ToUInt16(element.VentilationActive1);
                        row.Start1 = Convert.ToUInt16(element.Start1);
                        row.Stop1 = Convert.ToUInt16(element.Stop1);

                        row.BetweenVentilations2 = Convert.ToUInt16(element.BetweenVentilations2);
                        row.VentilationActive2 = Convert.ToUInt16(element.VentilationActive2);
                        row.Start2 = Convert.ToUInt16(element.Start2);
                        row.Stop2 = Convert.ToUInt16(element.Stop2);

                        row.BetweenVentilations3 = Convert.ToUInt16(element.BetweenVentilations3);
                        row.VentilationActive3 = Convert.ToUInt16(element.VentilationActive3);
                        row.Start3 = Convert.ToUInt16(element.Start3);
                        row.Stop3 = Convert.ToUInt16(element.Stop3);

                        row.BetweenVentilations4 = Convert.ToUInt16(element.BetweenVentilations4);
                        row.VentilationActive4 = Convert.ToUInt16(element.VentilationActive4);
                        row.Start4 = Convert.ToUInt16(element.Start4);
                        row.Stop4 = Convert.ToUInt16(element.Stop4);

                        row.BetweenVentilations5 = Convert.ToUInt16(element.BetweenVentilations5);
                        row.VentilationActive5 = Convert.ToUInt16(element.VentilationActive5);
                        row.Start5 = Convert.ToUInt16(element.Start5);
                        row.Stop5 = Convert.ToUInt16(element.Stop5);

                        row.BetweenVentilations6 = Convert.ToUInt16(element.BetweenVentilations6);
                        row.VentilationActive6 = Convert.ToUInt16(element.VentilationActive6);
                        row.Start6 = Convert.ToUInt16(element.Start6);
                        row.Stop6 = Convert.ToUInt16(element.Stop6);

                        row.BetweenVentilations7 = Convert.ToUInt16(element.BetweenVentilations7);
                        row.VentilationActive7 = Convert.ToUInt16(element.VentilationActive7);
                        row.Start7 = Convert.ToUInt16(element.Start7);
                        row.Stop7 = Convert.ToUInt16(element.Stop7);
                        // ZoneID is copied unconverted because it selects the command code below;
                        // ZoneActivated is narrowed to a byte.
                        row.ZoneID = element.ZoneID;
                        row.ZoneActivated = Convert.ToByte(element.ZoneActivated);
                        row.crc = Convert.ToUInt16(element.crc);
                        queue.Enqueue(row);
                    }
                    // foreach walks the queue without dequeuing, so the queue here only holds the
                    // converted rows in table order.
                    foreach (var item in queue) {
                        ushort CRC = CUartTransmissionInfo.CRC_START_VALUE;
                        Communication.START(ref CRC, 1);
                        switch (item.ZoneID) {
                            case 1: Communication.SEND(ref CRC, (ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_HARMONOGRAM_1); break;
                            case 2: Communication.SEND(ref CRC, (ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_HARMONOGRAM_2); break;
                            case 3: Communication.SEND(ref CRC, (ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_HARMONOGRAM_3); break;
                            case 4: Communication.SEND(ref CRC, (ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_HARMONOGRAM_4); break;
                        }
                        
                        
                        
                        Communication.SEND(ref CRC, (ushort)59); // IL_Dane
                        
                        Communication.SEND(ref CRC, item.BetweenVentilations1);
                        Communication.SEND(ref CRC, item.VentilationActive1);
                        Communication.SEND(ref CRC, item.Start1);
                        Communication.SEND(ref CRC, item.Stop1);

                        Communication.SEND(ref CRC, item.BetweenVentilations2);
                        Communication.SEND(ref CRC, item.VentilationActive2);
                        Communication.SEND(ref CRC, item.Start2);
                        Communication.SEND(ref CRC, item.Stop2);

                        Communication.SEND(ref CRC, item.BetweenVentilations3);
                        Communication.SEND(ref CRC, item.VentilationActive3);
                        Communication.SEND(ref CRC, item.Start3);
                        Communication.SEND(ref CRC, item.Stop3);

                        Communication.SEND(ref CRC, item.BetweenVentilations4);
                        Communication.SEND(ref CRC, item.VentilationActive4);
                        Communication.SEND(ref CRC, item.Start4);
                        Communication.SEND(ref CRC, item.Stop4);

                        Communication.SEND(ref CRC, item.BetweenVentilations5);
                        Communication.SEND(ref CRC, item.VentilationActive5);
                        Communication.SEND(ref CRC, item.Start5);
                        Communication.SEND(ref CRC, item.Stop5);

                        Communication.SEND(ref CRC, item.BetweenVentilations6);
                        Communication.SEND(ref CRC, item.VentilationActive6);
                        Communication.SEND(ref CRC, item.Start6);
                        Communication.SEND(ref CRC, item.Stop6);

                        Communication.SEND(ref CRC, item.BetweenVentilations7);
                        Communication.SEND(ref CRC, item.VentilationActive7);
                        Communication.SEND(ref CRC, item.Start7);
                        Communication.SEND(ref CRC, item.Stop7);

                        Communication.SEND(ref CRC, item.ZoneActivated);

                        // CRCc is the record checksum. It is built with Communication.CRC over the
                        // same fields, in the same order, as the SEND calls above, but it starts
                        // separately, so it covers only the record payload and not the command
                        // code or IL_Dane.
                        ushort CRCc = CUartTransmissionInfo.CRC_START_VALUE;
                        Communication.CRC(ref CRCc, item.BetweenVentilations1);
                        Communication.CRC(ref CRCc, item.VentilationActive1);
                        Communication.CRC(ref CRCc, item.Start1);
                        Communication.CRC(ref CRCc, item.Stop1);

                        Communication.CRC(ref CRCc, item.BetweenVentilations2);
                        Communication.CRC(ref CRCc, item.VentilationActive2);
                        Communication.CRC(ref CRCc, item.Start2);
                        Communication.CRC(ref CRCc, item.Stop2);

                        Communication.CRC(ref CRCc, item.BetweenVentilations3);
                        Communication.CRC(ref CRCc, item.VentilationActive3);
                        Communication.CRC(ref CRCc, item.Start3);
                        Communication.CRC(ref CRCc, item.Stop3);

                        Communication.CRC(ref CRCc, item.BetweenVentilations4);
                        Communication.CRC(ref CRCc, item.VentilationActive4);
                        Communication.CRC(ref CRCc, item.Start4);
                        Communication.CRC(ref CRCc, item.Stop4);

                        Communication.CRC(ref CRCc, item.BetweenVentilations5);
                        Communication.CRC(ref CRCc, item.VentilationActive5);
                        Communication.CRC(ref CRCc, item.Start5);
                        Communication.CRC(ref CRCc, item.Stop5);

                        Communication.CRC(ref CRCc, item.BetweenVentilations6);
                        Communication.CRC(ref CRCc, item.VentilationActive6);
                        Communication.CRC(ref CRCc, item.Start6);
                        Communication.CRC(ref CRCc, item.Stop6);

                        Communication.CRC(ref CRCc, item.BetweenVentilations7);
                        Communication.CRC(ref CRCc, item.VentilationActive7);
                        Communication.CRC(ref CRCc, item.Start7);
                        Communication.CRC(ref CRCc, item.Stop7);

                        Communication.CRC(ref CRCc, item.ZoneActivated);

                        // Writing the result into item.crc changes only the queued row, which is
                        // then sent with this value as the record's last field.
                        item.crc = CRCc;

                        Communication.SEND(ref CRC, item.crc);
                        Communication.STOP(CRC);
                        ADD_FRAME();
                    }
                }
            }
            catch (Exception msg) {
                _Message.Error(msg.Message);
            }
        }


        /// <summary>
        /// Uploads owner data after DataOwner.GetDataOwner() has run, with seven single-byte fields
        /// per record and up to 144 records per frame. Example: 150 rows give frames of 144 and 6
        /// records, with IL_Dane 1008 and 42.
        /// </summary>
        public static void SAVE_DATA_OWNER() {
            try {
                DataOwner.GetDataOwner();
                if (DataOwner.table.Count > 0) {
                    Queue<dsKomunikacja.TDataOwnerRow> queue = new Queue<dsKomunikacja.TDataOwnerRow>();

                    foreach (ds.DataOwnerRow element in DataOwner.table.Rows) {
                        dsKomunikacja.TDataOwnerRow row = dataOwnerDataTable.NewTDataOwnerRow();
                        row.InOut = Convert.ToByte(element.InOut);
                        row.ID = Convert.ToByte(element.ID);
                        row.IDFunctions = Convert.ToByte(element.IDFunctions);
                        row.Czas1 = Convert.ToByte(element.Czas1);
                        row.Czas2 = Convert.ToByte(element.Czas2);
                        // Negacja and Koicydencja are booleans on the receive side, since
                        // GET_Recived_DataOwner assigns Convert.ToBoolean results to them.
                        // Convert.ToByte turns true into 1 and false into 0 here.
                        row.Negacja = Convert.ToByte(element.Negacja);
                        row.Koicydencja = Convert.ToByte(element.Koicydencja);
                        queue.Enqueue(row);
                    }

                    do {
                        ushort CRC = CUartTransmissionInfo.CRC_START_VALUE;
                        ushort liczba = (ushort)(queue.Count >= 144 ? 144 : queue.Count);
                        Communication.START(ref CRC, 1);
                        Communication.SEND(ref CRC, (ushort)ROZKAZY.COM_SET_DATA_OWNER);
                        Communication.SEND(ref CRC, (ushort)(liczba * 7)); // IL_Dane
                        for (int j = 0; j < liczba; j++) {
                            dsKomunikacja.TDataOwnerRow row = queue.Dequeue();
                            Communication.SEND(ref CRC, row.InOut);
                            Communication.SEND(ref CRC, row.ID);
                            Communication.SEND(ref CRC, row.IDFunctions);
                            Communication.SEND(ref CRC, row.Czas1);
                            Communication.SEND(ref CRC, row.Czas2);
                            Communication.SEND(ref CRC, row.Negacja);
                            Communication.SEND(ref CRC, row.Koicydencja);
                        }
                        Communication.STOP(CRC);
                        ADD_FRAME();
                    }
                    while (queue.Count > 0);
                }
            }
            catch (Exception msg) {
                _Message.Error(msg.Message);
            }
        }

        /// <summary>
        /// Turns each DateTime in DataCzas.Data into a 16-bit year followed by month, day, hour,
        /// minute and second bytes. Example: a time of 14:05:09 is sent as hour 14, minute 5,
        /// second 9. With the single row SET_COMMAND creates, this produces one frame with IL_Dane
        /// 7.
        /// </summary>
        public static void SAVE_DATA() {
            try {
                if (DataCzas.Data.Count > 0) {
                    Queue<dsKomunikacja.TTimeDataRow> queue = new Queue<dsKomunikacja.TTimeDataRow>();

                    foreach (ds.TimeDataRow element in DataCzas.Data.Rows) {
                        dsKomunikacja.TTimeDataRow row = dataTable.NewTTimeDataRow();
                        row.rok = Convert.ToUInt16(element.timeData.Year);
                        row.miesiac = Convert.ToByte(element.timeData.Month);
                        row.dzien = Convert.ToByte(element.timeData.Day);
                        row.godzina = Convert.ToByte(element.timeData.Hour);
                        row.minuta = Convert.ToByte(element.timeData.Minute);
                        row.sekunda = Convert.ToByte(element.timeData.Second);
                        queue.Enqueue(row);
                    }

                    do {
                        ushort CRC = CUartTransmissionInfo.CRC_START_VALUE;
                        ushort liczba = (ushort)(queue.Count >= 144 ? 144 : queue.Count);
                        Communication.START(ref CRC, 1);
                        Communication.SEND(ref CRC, (ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_SET_TIME_AND_DATA);
                        Communication.SEND(ref CRC, (ushort)(queue.Count * 7)); // IL_Dane

                        for (int j = 0; j < liczba; j++) {
                            dsKomunikacja.TTimeDataRow row = queue.Dequeue();
                            Communication.SEND(ref CRC, row.rok);
                            Communication.SEND(ref CRC, row.miesiac);
                            Communication.SEND(ref CRC, row.dzien);
                            Communication.SEND(ref CRC, row.godzina);
                            Communication.SEND(ref CRC, row.minuta);
                            Communication.SEND(ref CRC, row.sekunda);
                        }

                        Communication.STOP(CRC);
                        ADD_FRAME();
                    }
                    while (queue.Count > 0);
                }
            }
            catch (Exception msg) {
                _Message.Error(msg.Message);
            }
        }

        /// <summary>
        /// Parses the reply currently in Communication.QueueReceive according to
        /// Communication.KodRozkazu. The bytes are copied into a new queue, so the parsers consume
        /// the copy and QueueReceive keeps its contents. Codes without a case, such as the erase,
        /// reinitialization, clear-logs and clear-configuration commands, are ignored.
        /// </summary>
        public static void GetCommunication() {
            Queue<byte> Queue = new Queue<byte>(Communication.QueueReceive);
            // Four bytes are skipped before dispatch; several parsers then skip four more, or two
            // more plus a size word.
            Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue();
            switch (Communication.KodRozkazu) {
                case (int)ROZKAZY.COM_GET_DATA_STRUCTURE_INPUT:
                    GET_Recived_Input(Queue);
                    break;
                case (int)ROZKAZY.COM_GET_DATA_STRUCTURE_OUTPUT:
                    GET_Recived_Output(Queue);
                    break;
                case (int)ROZKAZY.COM_GET_DATA_STRUCTURE_CONFIG:
                    GET_Recived_Config_Parameters(Queue);
                    break;
                case (int)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_1:
                    GET_Recived_Harmonogram(Queue, 1);
                    break;
                case (int)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_2:
                    GET_Recived_Harmonogram(Queue, 2);
                    break;
                case (int)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_3:
                    GET_Recived_Harmonogram(Queue, 3);
                    break;
                case (int)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_4:
                    GET_Recived_Harmonogram(Queue, 4);
                    break;
                case (int)ROZKAZY.COM_GET_DATA_OWNER:
                    GET_Recived_DataOwner(Queue);
                    break;
                case (int)ROZKAZY.COM_GET_DATA_STRUCTURE_SET_TIME_AND_DATA:
                    GET_Recived_Data(Queue);
                    break;
                case (int)ROZKAZY.COM_GET_LOGS:
                    GET_Recived_Log(Queue);
                    break;
                case (int)ROZKAZY.COM_GET_VERSION:
                    GET_Recived_Version(Queue);
                    break;
                case (int)ROZKAZY.COM_GET_DATA_OUTPUTS_ACTUAL_STATES:
                    GET_Recived_Output_Actual_States(Queue);
                    break;
                case (int)ROZKAZY.COM_GET_DATA_INPUTS_ACTUAL_STATES:
                    GET_Recived_Input_Actual_States(Queue);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Decodes schedule records for zone Numer. Each pass skips two bytes and reads a 16-bit
        /// size that must be 59, then 28 16-bit values and one ZoneActivated byte. No checksum is
        /// read from the reply, and crc is stored as 0. After the loop the row is imported into
        /// Harmonogram, which GET_COMMAND cleared beforehand.
        /// </summary>
        private static void GET_Recived_Harmonogram(Queue<byte> Queue, int Numer) {
            dsKomunikacja.THarmonogramRow row = harmonogramTable.NewTHarmonogramRow();
            while (Queue.Count >= 59) {
                // (a << 8) | b, with C#'s left-to-right evaluation, reads the high byte first:
                // 0x00 followed by 0x3B decodes to 59.
                Queue.Dequeue(); Queue.Dequeue(); ushort Size = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                // Any other size ends parsing here and leaves the remaining bytes unread.
                if (Size != 59) break;
                row.BetweenVentilations1 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.VentilationActive1 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Start1 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Stop1 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());

                row.BetweenVentilations2 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.VentilationActive2 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Start2 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Stop2 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());

                row.BetweenVentilations3 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.VentilationActive3 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Start3 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Stop3 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());

                row.BetweenVentilations4 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.VentilationActive4 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Start4 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Stop4 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());

                row.BetweenVentilations5 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.VentilationActive5 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Start5 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Stop5 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());

                row.BetweenVentilations6 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.VentilationActive6 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Start6 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Stop6 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());

                row.BetweenVentilations7 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.VentilationActive7 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Start7 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.Stop7 = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.ZoneActivated = Queue.Dequeue();
                row.ZoneID = Numer;
                row.crc = 0;
                harmonogramTable.AddTHarmonogramRow(row);
            }
            // If no record was decoded, ZoneID is still null and nothing is imported.
            if (!row.IsZoneIDNull())
            {
                Harmonogram.ImportRow(row);
            }
        }

        /// <summary>
        /// Decodes input records after skipping four more bytes: 7 bytes each, five single-byte
        /// fields followed by a 16-bit crc, high byte first. The rows go into
        /// DaneKomunikacja.inputDataSetDataTable, and Input.table and Input.tablePlytkaDodatkowa
        /// are left empty afterwards. A trailing remainder shorter than 7 bytes is ignored.
        /// </summary>
        private static void GET_Recived_Input(Queue<byte> Queue) {
            if (Input.table.Count > 0) {
                Input.table.Clear();
            }
            Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue();
            while (Queue.Count >= 7) {
                dsKomunikacja.TInputDataSetRow row = DaneKomunikacja.inputDataSetDataTable.NewTInputDataSetRow();
                row.zoneId = Queue.Dequeue();
                row.inputId = Queue.Dequeue();
                row.inputState = Queue.Dequeue();
                row.inputsRelation = Queue.Dequeue();
                row.eventFlag = Queue.Dequeue();
                row.crc = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                DaneKomunikacja.inputDataSetDataTable.AddTInputDataSetRow(row);
            }
            Input.table.Clear();
            Input.tablePlytkaDodatkowa.Clear();
        }

        /// <summary>
        /// Decodes 10-byte output records after skipping four more bytes: four single-byte fields,
        /// then delay time, set time and crc as 16-bit values. The rows go into
        /// DaneKomunikacja.outputDataSetDataTable. A remainder shorter than 10 bytes is ignored.
        /// </summary>
        private static void GET_Recived_Output(Queue<byte> Queue) {
            if (Output.table.Count > 0) {
                Output.table.Clear();
            }
            Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue();
            while (Queue.Count >= 10) {
                dsKomunikacja.TOutputDataSetRow row = DaneKomunikacja.outputDataSetDataTable.NewTOutputDataSetRow();
                row.zoneId = Queue.Dequeue();
                row.eventFlag = Queue.Dequeue();
                row.outputId = Queue.Dequeue();
                row.outputState = Queue.Dequeue();
                row.delayTimeSek = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.setTimeSek = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                // setTimeSek is divided by 60 using integer division: 125 becomes 2 and 59 becomes
                // 0. A value of 0 skips the division and stays 0.
                if (row.setTimeSek > 0) {
                    row.setTimeSek = Convert.ToUInt16(row.setTimeSek / 60);
                }
                row.crc = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                DaneKomunikacja.outputDataSetDataTable.AddTOutputDataSetRow(row);
            }
            Output.table.Clear();
            Output.tablePlytkaDodatkowa.Clear();
        }

        /// <summary>
        /// Replaces the rows of ConfigParameters.table with the decoded records. Each record starts
        /// with two skipped bytes and a 16-bit size that must be 65; a different size stops
        /// parsing. Then come fourteen values read through _Program.ConvertByteToUint32, seven
        /// single bytes, and two 16-bit checksums stored as crcDane and crc.
        /// </summary>
        private static void GET_Recived_Config_Parameters(Queue<byte> Queue) {
            if (ConfigParameters.table.Count > 0) {
                ConfigParameters.table.Clear();
            }
            while (Queue.Count >= 65) {
                Queue.Dequeue(); Queue.Dequeue(); ushort Size = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                if (Size != 65) break;
                ds.ConfigParametersRow row = ConfigParameters.table.NewConfigParametersRow();
                // Convert.ToInt32 on a uint throws OverflowException for values above
                // int.MaxValue. This method and GetCommunication do not catch it, so it reaches
                // GetCommunication's caller.
                row.x1outputTimeAlarmOpeningSec = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                row.x1outputTimeClosingSec = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                row.ventZone1maxVentilationTimeTenthSec = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));

                row.x2outputTimeAlarmOpeningSec = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                row.x2outputTimeClosingSec = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                row.ventZone2maxVentilationTimeTenthSec = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));

                row.x3outputTimeAlarmOpeningSec = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                row.x3outputTimeClosingSec = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                row.ventZone3maxVentilationTimeTenthSec = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));

                row.x4outputTimeAlarmOpeningSec = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                row.x4outputTimeClosingSec = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                row.ventZone4maxVentilationTimeTenthSec = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));

                row.defaultOutputStates1 = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                row.defaultOutputStates2 = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                
                row.batteryWorkingInputId = Convert.ToInt32(Queue.Dequeue());
                row.workConfirmationOutputId = Convert.ToInt32(Queue.Dequeue());
                row.ventilationActiveOutputSignalizationId = Convert.ToInt32(Queue.Dequeue());

                row.alarmActivePowerSupply = Convert.ToInt32(Queue.Dequeue());
                
                row.holdersType = Convert.ToInt32(Queue.Dequeue());

                row.trybSerwisowy = Convert.ToByte(Queue.Dequeue());
                row.odwrotnaPolaryzacja = Convert.ToByte(Queue.Dequeue());
                
                row.crcDane = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                row.crc = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                // The four timeVentilationZone columns are not part of the reply and are set to 0.
                row.timeVentilationZone1 = 0;
                row.timeVentilationZone2 = 0;
                row.timeVentilationZone3 = 0;
                row.timeVentilationZone4 = 0;
                ConfigParameters.table.AddConfigParametersRow(row);
            }
        }

        /// <summary>
        /// Replaces the rows of DataOwner.table with 7-byte records read after four more skipped
        /// bytes. It then runs the dependent rebuild in a fixed order: TYP_KONFIGURACJI is set to
        /// 0, WczytajKonfiguracje runs for each row, then MainForm.WprowadzWejsciaWyjscia, then
        /// WczytajFunkcjaID for rows with IDFunctions below 246, then zones, function names and
        /// Output.PotwierdzeniePracy_Przewietrzanie.
        /// </summary>
        private static void GET_Recived_DataOwner(Queue<byte> Queue) {
            if (DataOwner.table.Count > 0) {
                DataOwner.table.Clear();
            }
            Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue();
            while (Queue.Count >= 7) {
                ds.DataOwnerRow row = DataOwner.table.NewDataOwnerRow();
                row.InOut = Convert.ToInt32(Queue.Dequeue());
                row.ID = Convert.ToInt32(Queue.Dequeue());
                row.IDFunctions = Convert.ToInt32(Queue.Dequeue());
                row.Czas1 = Convert.ToInt32(Queue.Dequeue());
                row.Czas2 = Convert.ToInt32(Queue.Dequeue());
                // Convert.ToBoolean on a byte returns true for any nonzero value, so both 1 and 2
                // read as true.
                row.Negacja = Convert.ToBoolean(Queue.Dequeue());
                row.Koicydencja = Convert.ToBoolean(Queue.Dequeue());
                DataOwner.table.AddDataOwnerRow(row);
            }

            // Setting TYP_KONFIGURACJI to 0 before the per-row WczytajKonfiguracje calls keeps a
            // value from an earlier download out of this pass.
            _SR300.TYP_KONFIGURACJI = 0;
            foreach (ds.DataOwnerRow row in DataOwner.table) {
                DaneKomunikacja.WczytajKonfiguracje(row);
            }
            // This call sits between the two loops, so every WczytajKonfiguracje call comes before
            // it and every WczytajFunkcjaID call comes after it.
            MainForm.WprowadzWejsciaWyjscia();
            foreach (ds.DataOwnerRow row in DataOwner.table) {
                if (row.IDFunctions < 246) {
                    DaneKomunikacja.WczytajFunkcjaID(row);
                }
            }
            DaneKomunikacja.WczytajStrefy();
            DaneKomunikacja.WczytajNazwaFunkcji();
            Output.PotwierdzeniePracy_Przewietrzanie();
        }

        /// <summary>
        /// Replaces the rows of DataCzas.Data with time records. Each record starts with two
        /// skipped bytes and a 16-bit size that must be 7, followed by a 16-bit year and five
        /// single bytes. A different size ends the loop, and any exception ends parsing silently,
        /// keeping the rows added before it.
        /// </summary>
        private static void GET_Recived_Data(Queue<byte> Queue) {
            if (DataCzas.Data.Count > 0) {
                DataCzas.Data.Clear();
            }
            try{
                while (Queue.Count >= 7) {
                    Queue.Dequeue(); Queue.Dequeue(); ushort Size = (ushort)((Queue.Dequeue() << 8) | Queue.Dequeue());
                    if (Size != 7) break;
                    if (DataCzas.Data == null) {
                        DataCzas.Data.Clear();
                    }
                    ds.TimeDataRow row = DataCzas.Data.NewTimeDataRow();
                    int R = (Queue.Dequeue() << 8) | Queue.Dequeue();
                    int M = Convert.ToInt32(Queue.Dequeue());
                    int d = Convert.ToInt32(Queue.Dequeue());
                    int h = Convert.ToInt32(Queue.Dequeue());
                    int m = Convert.ToInt32(Queue.Dequeue());
                    int s = Convert.ToInt32(Queue.Dequeue());
                    // The fields are joined into "R-M-d h:m:s" text without zero padding and
                    // parsed with Convert.ToDateTime, which uses the current culture. Example:
                    // hour 9, minute 5, second 3 become "9:5:3", which parses as 09:05:03. Text
                    // that does not form a valid date throws and stops the loop.
                    row.timeData = Convert.ToDateTime(string.Format("{0}-{1}-{2} {3}:{4}:{5}", R, M, d, h, m, s));
                    row.ID = 1;
                    DataCzas.Data.AddTimeDataRow(row);
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Works in two passes. The first decodes log records while at least 16 bytes remain (after
        /// four skipped bytes) and appends them to Log.tableLog. The second pass goes over every
        /// row in Log.tableLog, including rows from earlier downloads, and sets the display text
        /// NazwaInfo and the fault flags from P3_Typ and P5 to P8. Any exception stops processing
        /// silently.
        /// </summary>
        private static void GET_Recived_Log(Queue<byte> Queue) {
            try {
                Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue();
                while (Queue.Count >= 16) {
                    ds.LogsRow row = Log.tableLog.NewLogsRow();
                    ushort CRC = CUartTransmissionInfo.CRC_START_VALUE;
                    row.P1_NumerLoga = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                    // Each value is cast back to uint or byte before Communication.CRC, so the
                    // overload matches the field's type and the recomputed CRC follows the same
                    // value sequence as the record.
                    Communication.CRC(ref CRC, (uint)row.P1_NumerLoga);
                    uint T = _Program.ConvertByteToUint32(Queue);
                    row.P2_Czas = _Program.ConvertFromUnixTimestamp(T);
                    Communication.CRC(ref CRC, T);
                    row.P3_Typ = Convert.ToInt32(Queue.Dequeue());
                    Communication.CRC(ref CRC, (byte)row.P3_Typ);
                    row.P4_Dane = Convert.ToInt32(Queue.Dequeue());
                    Communication.CRC(ref CRC, (byte)row.P4_Dane);
                    row.P5_Dane = Convert.ToInt32(Queue.Dequeue());
                    Communication.CRC(ref CRC, (byte)row.P5_Dane);
                    row.P6_Dane = Convert.ToInt32(Queue.Dequeue());
                    Communication.CRC(ref CRC, (byte)row.P6_Dane);
                    row.P7_Dane = Convert.ToInt32(Queue.Dequeue());
                    Communication.CRC(ref CRC, (byte)row.P7_Dane);
                    row.P8_StanPoprzedni = Convert.ToInt32(Queue.Dequeue());
                    Communication.CRC(ref CRC, (byte)row.P8_StanPoprzedni);
                    // The stored record checksum is the last 16-bit field, read high byte first.
                    // LogOK below starts as the result of comparing it with the recomputed CRC.
                    row.P9_CRC = (Queue.Dequeue() << 8) | Queue.Dequeue();

                    row.NazwaTypLoga = string.Empty;
                    row.NazwaInfo = string.Empty;
                    row.LogOK = row.P9_CRC == CRC;
                    // Index comes from the shared LOG._log.Index counter and goes up by one per
                    // decoded row. This method never resets the counter.
                    row.Index = LOG._log.Index++;
                    row.Uszkodzenie = false;
                    row.UszkodzenieZbiorcze = false;
                    Log.tableLog.AddLogsRow(row);
                }
                foreach (ds.LogsRow row in Log.tableLog) {
                    if (row.P1_NumerLoga == 1697) { 
                        row.NazwaInfo = string.Empty;
                    }
                    row.NazwaInfo = string.Empty;
                    if (row.P1_NumerLoga == 90) {
                        row.NazwaInfo = string.Empty;
                    }

                    // For program-start and configuration-downloaded entries, LogOK is replaced by
                    // the test P7_Dane == 3, so the CRC result is no longer used for these rows.
                    if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_START_PROGRAM) { 
                        row.LogOK = row.P7_Dane == 3;
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_CONFIGURATION_DOWNLOADED) {
                        row.LogOK = row.P7_Dane == 3;
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_FIRE_ACTIVE) {
                        // P5_Dane 0 to 3 names fire zones 1 to 4, and any other value leaves the
                        // zone text empty. Example: P5_Dane 2 with P7_Dane 4 gives FIRE_ZONE + " 3
                        // - ALARM".
                        string Strefa = string.Empty;
                        row.NazwaInfo = string.Empty;
                        switch (row.P5_Dane) {
                            case 0: Strefa = translations.FIRE_ZONE + " 1"; break;
                            case 1: Strefa = translations.FIRE_ZONE + " 2"; break;
                            case 2: Strefa = translations.FIRE_ZONE + " 3"; break;
                            case 3: Strefa = translations.FIRE_ZONE + " 4"; break;
                        }
                        string x = string.Empty; if (row.P7_Dane == 4) { x = " - ALARM"; }
                        row.NazwaInfo += Strefa + x;
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_PREALARM_ACTIVE) {
                        // Same zone mapping as the fire entry. With P7_Dane 4, the suffix is the
                        // PREALARM translation instead of " - ALARM".
                        string Strefa = string.Empty;
                        row.NazwaInfo = string.Empty;
                        switch (row.P5_Dane) {
                            case 0: Strefa = translations.FIRE_ZONE + " 1"; break;
                            case 1: Strefa = translations.FIRE_ZONE + " 2"; break;
                            case 2: Strefa = translations.FIRE_ZONE + " 3"; break;
                            case 3: Strefa = translations.FIRE_ZONE + " 4"; break;
                        }
                        string x = string.Empty; if (row.P7_Dane == 4) { x = " - " + translations.PREALARM; }
                        row.NazwaInfo += Strefa + x;
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_RESET_ACTIVE) {
                        row.NazwaInfo = string.Empty;
                        // P7_Dane selects the text: 1 gives reset start, 3 reset end, 4 reset
                        // active. Any other value leaves NazwaInfo empty.
                        switch (row.P7_Dane) {
                            case 1: row.NazwaInfo += translations.FAILURE_RESET_START; break;
                            case 3: row.NazwaInfo += translations.FAILURE_RESET_END; break;
                            case 4: row.NazwaInfo += translations.RESET_ACTIVE; break;
                        }
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_FIRE_WORK_CONFIRMATION) {
                        string Strefa = string.Empty;
                        row.NazwaInfo = string.Empty;
                        switch (row.P5_Dane) {
                            case 0: Strefa = translations.FIRE_ZONE + " 1"; break;
                            case 1: Strefa = translations.FIRE_ZONE + " 2"; break;
                            case 2: Strefa = translations.FIRE_ZONE + " 3"; break;
                            case 3: Strefa = translations.FIRE_ZONE + " 4"; break;
                        }
                        string x = string.Empty;
                        // P7_Dane 1 sets Uszkodzenie and appends the no-confirmation text, and 4
                        // appends the confirmation text. Other values leave only the zone name.
                        switch (row.P7_Dane) {
                            case 1: { row.Uszkodzenie = true; x = " - " + translations.NO_CONFIRMATION_OF_WORK; }
                            break;
                            case 4: x = " - " + translations.WORK_CONFIRMATION; break;
                        }
                        row.NazwaInfo += Strefa + x;
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_ACTUATORS_SERVICE_MODE) {
                        // The text is appended to NazwaInfo, which was set to empty earlier in
                        // this pass, so the result is just the service-mode text.
                        switch (row.P7_Dane) {
                            case 3: row.NazwaInfo += translations.SERVICE_MODE_END; break;
                            case 4: row.NazwaInfo += translations.SERVICE_MODE_START; break;
                        }
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_POWER_SUPPLY_FAULT) {
                        switch (row.P7_Dane) {
                            case 3: row.NazwaInfo += translations.FAILURE_ACTIVE; break;
                            case 4: row.NazwaInfo += translations.FAILURE_NOT_ACTIVE; break;
                        }
                        // Power-supply entries are flagged as both individual and collective
                        // faults whatever P7_Dane holds; 3 and 4 only choose the text.
                        row.Uszkodzenie = true;
                        row.UszkodzenieZbiorcze = true;
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_BATTERY_WORKING) {
                        switch (row.P7_Dane) {
                            case 3: row.NazwaInfo += translations.POWER_FROM_BATERIES_END; break;
                            case 4: row.NazwaInfo += translations.POWER_FROM_BATTERIES_START; break;
                        }
                        // Battery-working entries are flagged the same way as power-supply faults;
                        // P7_Dane 3 or 4 only selects the end or start text.
                        row.Uszkodzenie = true;
                        row.UszkodzenieZbiorcze = true;
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_INPUT_FAULT) {
                        // A fault is flagged when either the previous state P8 or the current
                        // state P7 is 1, 2 or 6. The switch below gives those three values the
                        // short-circuit, open-circuit and fuse-damage texts.
                        if (row.P8_StanPoprzedni == 1 || row.P8_StanPoprzedni == 2 || row.P8_StanPoprzedni == 6 || 
                            row.P7_Dane == 1 || row.P7_Dane == 2 || row.P7_Dane == 6) {
                            row.Uszkodzenie = true;
                        }
                        // NazwaInfo becomes the upper-cased name of input P6_Dane, and the state
                        // text is then appended. Example: P7_Dane 2 gives the name + " - " +
                        // OPEN_CIRCUIT.
                        row.NazwaInfo = _SR300.GetInputName(row.P6_Dane).ToUpper();
                        // Input id 1 is always flagged as both an individual and a collective
                        // fault.
                        if (row.P6_Dane == 1) {
                            row.UszkodzenieZbiorcze = true;
                            row.Uszkodzenie = true;
                        }
                        switch (row.P7_Dane) {
                            case 0: row.NazwaInfo += " - " + translations.INDEFINITE_STATE; break;
                            case 1: row.NazwaInfo += " - " + translations.SHORT_CIRCUIT; break;
                            case 2: row.NazwaInfo += " - " + translations.OPEN_CIRCUIT; break;
                            case 3: row.NazwaInfo += " - " + translations.NOT_ACTIVE; break;
                            case 4: row.NazwaInfo += " - " + translations.ACTIVE; break;
                            case 5: row.NazwaInfo += " - " + translations.ACTIVE_2; break;
                            case 6: row.NazwaInfo += " - " + translations.FUSE_DAMAGE; break;
                        }
                        // Input ids 25 to 28 are also flagged as faults when P7_Dane is 4, the
                        // value shown as ACTIVE.
                        if ((row.P6_Dane == 25 || row.P6_Dane == 26 || row.P6_Dane == 27 || row.P6_Dane == 28) && row.P7_Dane == 4) {
                            row.Uszkodzenie = true;
                        }
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_OUTPUT_FAULT) {
                        // Output entries fall into three groups by P6_Dane. Ids 33 and 34 use
                        // plain state codes, as inputs do. The sixteen ids listed next decode
                        // P7_Dane as error bits plus a low nibble. All other ids only show
                        // inactive for 0 and active for 1.
                        row.NazwaInfo = _SR300.GetOutputName(row.P6_Dane).ToUpper();
                        if (row.P6_Dane == 33
                            || row.P6_Dane == 34) {
                            if (row.P8_StanPoprzedni == 1 || row.P8_StanPoprzedni == 2 || row.P8_StanPoprzedni == 6 ||
                            row.P7_Dane == 1 || row.P7_Dane == 2 || row.P7_Dane == 6) {
                                row.Uszkodzenie = true;
                            }
                            // For ids 33 and 34, codes 1, 5 and 6 add no text, although the check
                            // just above flags codes 1 and 6 as faults.
                            switch (row.P7_Dane) {
                                case 0: row.NazwaInfo += " - " + translations.INDEFINITE_STATE; break;
                                case 2: row.NazwaInfo += " - " + translations.OPEN_CIRCUIT; break;
                                case 3: row.NazwaInfo += " - " + translations.NOT_ACTIVE; break;
                                case 4: row.NazwaInfo += " - " + translations.ACTIVE; break;
                            }
                        }
                        else if (row.P6_Dane == 36
                            || row.P6_Dane == 37
                            || row.P6_Dane == 38
                            || row.P6_Dane == 39
                            || row.P6_Dane == 22 
                            || row.P6_Dane == 25
                            || row.P6_Dane == 28
                            || row.P6_Dane == 31
                            || row.P6_Dane == 21
                            || row.P6_Dane == 24
                            || row.P6_Dane == 27
                            || row.P6_Dane == 30
                            || row.P6_Dane == 23
                            || row.P6_Dane == 26
                            || row.P6_Dane == 29
                            || row.P6_Dane == 32
                            ) {
                                string Status = string.Empty;    //status bieżący
                                string Blad = string.Empty;      //dotyczy wszystkich typów awarii


                                // Current error bits are tested from position 7 down to 4, and the
                                // first bit that matches wins, so only one start-of-error text is
                                // produced even when several bits are set.
                                if (UstawieniaForm.GetBit((byte)row.P7_Dane, 7)) {
                                    Blad = translations.OPEN_CIRCUIT_ON_OUTPUT + " - " + translations.START;
                                } else if (UstawieniaForm.GetBit((byte)row.P7_Dane, 6)) {
                                    Blad = translations.SHORT_CIRCUIT_ON_OUTPUT + " - " + translations.START;
                                } else if (UstawieniaForm.GetBit((byte)row.P7_Dane, 5)) {
                                    Blad = translations.FUSE_DAMAGE + " - " + translations.START;
                                } else if (UstawieniaForm.GetBit((byte)row.P7_Dane, 4)) {
                                    Blad = translations.RESERVED;
                                }

                                
                                // Without a new error in P7_Dane, the bits of the previous state
                                // P8 are checked. Each set bit marks Uszkodzenie, and later checks
                                // overwrite Blad, so position 7 has the final say. Bit 4 on its
                                // own sets the flag but leaves Blad empty.
                                if (Blad.Length > 0) {
                                    row.Uszkodzenie = true;
                                } else {
                                    if (UstawieniaForm.GetBit((byte)row.P8_StanPoprzedni, 4)) {
                                        row.Uszkodzenie = true;
                                        Blad = "";
                                    }
                                    if (UstawieniaForm.GetBit((byte)row.P8_StanPoprzedni, 5)) {
                                        row.Uszkodzenie = true;
                                        Blad = translations.FUSE_DAMAGE + " - " + translations.END;
                                    }
                                    if (UstawieniaForm.GetBit((byte)row.P8_StanPoprzedni, 6)) {
                                        row.Uszkodzenie = true;
                                        Blad = translations.SHORT_CIRCUIT_ON_OUTPUT + " - " + translations.END;
                                    }
                                    if (UstawieniaForm.GetBit((byte)row.P8_StanPoprzedni, 7)) {
                                        row.Uszkodzenie = true;
                                        Blad = translations.OPEN_CIRCUIT_ON_OUTPUT + " - " + translations.END;
                                    }
                                }

                                // The low nibble holds the motion state: 0x01 & 0x0F is 1
                                // (opening), 0x02 gives closing, 0 gives stopped, and 3 to 15 give
                                // no status text.
                                switch (row.P7_Dane & 0x0F) {
                                    case 0: Status = translations.ACTUATOR_STOPPED; break;
                                    case 1: Status = translations.ACTUATOR_IS_OPENING; break;
                                    case 2: Status = translations.ACTUATOR_IS_CLOSING; break;
                                }

                                // If Blad has text, the status is left out and the result is the
                                // name + " - " + Blad. Otherwise it is the name + " - " + Status,
                                // or the bare name when the status is empty.
                                if (Blad.Length > 0)
                                {
                                    row.NazwaInfo = string.Format("{0}{1}", row.NazwaInfo, Blad.Length > 0 ? " - " + Blad : "");
                                }
                                else
                                {
                                    row.NazwaInfo = string.Format("{0}{1}{2}", row.NazwaInfo, Status.Length > 0 ? " - " + Status : "", Blad.Length > 0 ? " - " + Blad : "");
                                }
                        } else {
                            // For all other output ids, P7_Dane 0 appends the inactive text and 1
                            // the active text; other values leave the bare name.
                            switch (row.P7_Dane) {
                                case 0: row.NazwaInfo += " - "+ translations.OUTPUT_NOT_ACTIVE; break;
                                case 1: row.NazwaInfo += " - " + translations.OUTPUT_ACTIVE; break;
                            }
                        }
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_EEPROM_FAULT) {
                        // P7_Dane 3 or 4 gives the not-active or active failure text and LogOK
                        // true; any other value leaves NazwaInfo empty and LogOK false.
                        // Uszkodzenie is set whatever P7_Dane holds.
                        row.Uszkodzenie = true;
                        row.LogOK = row.P7_Dane == 3;
                        if (row.P7_Dane == 3) {
                            row.NazwaInfo = translations.FAILURE_NOT_ACTIVE;
                            row.LogOK = true;
                        } else if (row.P7_Dane == 4) {
                            row.NazwaInfo = translations.FAILURE_ACTIVE;
                            row.LogOK = true;
                        } else {
                            row.LogOK = false;
                        }
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_FLASH_FAULT) {
                        // Flash entries follow the same rule as EEPROM entries: fault flag always
                        // set, text and LogOK true only for P7_Dane 3 or 4.
                        row.Uszkodzenie = true;
                        row.LogOK = row.P7_Dane == 3;
                        if (row.P7_Dane == 3) {
                            row.NazwaInfo = translations.FAILURE_NOT_ACTIVE;
                            row.LogOK = true;
                        } else if (row.P7_Dane == 4) {
                            row.NazwaInfo = translations.FAILURE_ACTIVE;
                            row.LogOK = true;
                        } else {
                            row.LogOK = false;
                        }
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_TYPE_QUARTZ_FAULT) {
                        // Quartz entries follow the same rule as EEPROM and flash entries.
                        row.Uszkodzenie = true;
                        row.LogOK = row.P7_Dane == 3;
                        if (row.P7_Dane == 3) {
                            row.NazwaInfo = translations.FAILURE_NOT_ACTIVE;
                            row.LogOK = true;
                        } else if (row.P7_Dane == 4) {
                            row.NazwaInfo = translations.FAILURE_ACTIVE;
                            row.LogOK = true;
                        } else {
                            row.LogOK = false;
                        }
                    }
                    else if (row.P3_Typ == (int)_SR300.LogType.ENUM_LOG_CLEAR_LOGS) {
                        row.NazwaInfo = translations.LOGS_DELETED_DONE;
                        row.LogOK = true;
                    }
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Empties Version.version, then decodes version records while at least 17 bytes remain
        /// after four skipped bytes: four values read through _Program.ConvertByteToUint32, then a
        /// status byte. Any exception ends parsing silently and keeps the rows already added.
        /// </summary>
        private static void GET_Recived_Version(Queue<byte> Queue) {
            try {
                Version.version.Clear();
                Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue();
                while (Queue.Count >= 17) {
                    ds.VersionRow row = Version.version.NewVersionRow();
                    row.Numer1 = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                    row.Numer2 = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                    row.Numer3 = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                    row.Numer4 = Convert.ToInt32(_Program.ConvertByteToUint32(Queue));
                    row.Status = Convert.ToInt32(Queue.Dequeue());
                    Version.version.AddVersionRow(row);
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Reads exactly 35 bytes after four skipped ones and passes them to
        /// ActualStates.UpdateOutputRow with indexes 0 to 34. A shorter reply makes Queue.Dequeue
        /// throw InvalidOperationException, which nothing here catches.
        /// </summary>
        private static void GET_Recived_Output_Actual_States(Queue<byte> Queue) {
            Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue();
            for(int i=0; i<35; i ++) {
                ActualStates.UpdateOutputRow(i, Queue.Dequeue());
            }
        }

        /// <summary>
        /// Same as the output variant, with 45 bytes passed to ActualStates.UpdateInputRow at
        /// indexes 0 to 44.
        /// </summary>
        private static void GET_Recived_Input_Actual_States(Queue<byte> Queue) {
            Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue(); Queue.Dequeue();
            for (int i = 0; i < 45; i++) {
                ActualStates.UpdateInputRow(i, Queue.Dequeue());
            }
        }

        /// <summary>
        /// Clears commandTable and refills it with every known code, its size value and its Typ
        /// category. The sizes are 7 for inputs and owner data, 10 for outputs, 65 for
        /// configuration, 59 for schedules, 16 for the log commands, 17 for the version, and 35 and
        /// 45 for live states. The SET and GET variants of each structure share the size that the
        /// SAVE_* builders send and the GET_Recived_* parsers check.
        /// </summary>
        public static void CreateCommandTable() {
            if (commandTable != null) { 
                commandTable.Clear();
            }
            AddCommand((ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_INPUT, 7, (int)Typ.SET, "SET InputDataSet");
            AddCommand((ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_OUTPUT, 10, (int)Typ.SET, "SET OutputDataSet");
            AddCommand((ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_CONFIG, 65, (int)Typ.SET, "SET ConfigParameters");
            AddCommand((ushort)ROZKAZY.COM_SET_DATA_OWNER, 7, (int)Typ.SET, "SET DataOwner");
            AddCommand((ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_HARMONOGRAM_1, 59, (int)Typ.SET, "SET Harmonogram 1");
            AddCommand((ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_HARMONOGRAM_2, 59, (int)Typ.SET, "SET Harmonogram 2");
            AddCommand((ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_HARMONOGRAM_3, 59, (int)Typ.SET, "SET Harmonogram 3");
            AddCommand((ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_HARMONOGRAM_4, 59, (int)Typ.SET, "SET Harmonogram 4");
            AddCommand((ushort)ROZKAZY.COM_SET_DATA_STRUCTURE_SET_TIME_AND_DATA, 7, (int)Typ.DATA, "SET Data/Czas");

            AddCommand((ushort)ROZKAZY.COM_GET_LOGS, 16, (int)Typ.LOG, "GET Log");
            AddCommand((ushort)ROZKAZY.COM_CLEAR_LOGS, 16, (int)Typ.ZERO_LOG, "Clear Log");
            AddCommand((ushort)ROZKAZY.COM_CLEAR_CONFIGURATION, 16, (int)Typ.CLEAR_CONFIGURATION, "Clear configuration");
            AddCommand((ushort)ROZKAZY.COM_GET_VERSION, 17, (int)Typ.VERSION, "Get version");

            AddCommand((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_INPUT, 7, (int)Typ.GET, "GET InputDataSet");
            AddCommand((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_OUTPUT, 10, (int)Typ.GET, "GET OutputDataSet");
            AddCommand((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_CONFIG, 65, (int)Typ.GET, "GET ConfigParameters");
            AddCommand((ushort)ROZKAZY.COM_GET_DATA_OWNER, 7, (int)Typ.GET, "GET DataOwner");
            AddCommand((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_1, 59, (int)Typ.GET, "GET Harmonogram 1");
            AddCommand((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_2, 59, (int)Typ.GET, "GET Harmonogram 2");
            AddCommand((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_3, 59, (int)Typ.GET, "GET Harmonogram 3");
            AddCommand((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_4, 59, (int)Typ.GET, "GET Harmonogram 4");
            AddCommand((ushort)ROZKAZY.COM_GET_DATA_STRUCTURE_SET_TIME_AND_DATA, 7, (int)Typ.DATA, "GET Data/Czas");

            AddCommand((ushort)ROZKAZY.COM_INIT_ERASE_FLASH, 1, (int)Typ.CLEAR, "ERASE FLASH");
            AddCommand((ushort)ROZKAZY.COM_REINITIALIZATION_LOGIC, 1, (int)Typ.REINITIALIZATION_LOGIC, "REINITIALIZATION_LOGIC");
            AddCommand((ushort)ROZKAZY.COM_DATA_INCORRECT, 1, (int)Typ.DATA_INCORRECT, "DATA INCORRECT");
            AddCommand((ushort)ROZKAZY.COM_GET_DATA_OUTPUTS_ACTUAL_STATES, 35, (int)Typ.ACTUAL_STATE, "GET Output State");
            AddCommand((ushort)ROZKAZY.COM_GET_DATA_INPUTS_ACTUAL_STATES, 45, (int)Typ.ACTUAL_STATE, "GET Input State");
        }

        /// <summary>
        /// Appends one registry row; Type is a Typ value cast to int by the callers.
        /// </summary>
        public static void AddCommand(ushort Code, ushort DataCount, int Type, string Name) {
            dsKomunikacja.CommandRow row = commandTable.NewCommandRow();
            row.Code = Code;
            row.DataCount = DataCount;
            row.Type = Type;
            row.Name = Name;
            commandTable.AddCommandRow(row);
        }

        /// <summary>
        /// Updates the wait form's description only while the form is visible and a text exists for
        /// the current Communication.KodRozkazu; otherwise the previous description stays on
        /// screen.
        /// </summary>
        public static void ShowSplashText(DevExpress.XtraSplashScreen.SplashScreenManager splash) {
            if (splash.IsSplashFormVisible) {
                string text = ShowSplashText();
                if (text.Length > 0) { splash.SetWaitFormDescription(text); }
            }
        }

        /// <summary>
        /// Maps the code held in Communication.KodRozkazu to a progress message. Codes without a
        /// mapping, such as logs, live states, owner data and reinitialization, return an empty
        /// string, and the overload above then leaves the splash text unchanged.
        /// </summary>
        public static string ShowSplashText() {
            string text = string.Empty;
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_GET_VERSION) { text = (translations.DownloadingTheProgramVersion); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_INIT_ERASE_FLASH) { text = (translations.ErasingFlashMemory); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_GET_DATA_STRUCTURE_INPUT) { text = (translations.ReadingInputsD); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_SET_DATA_STRUCTURE_INPUT) { text = (translations.SavingInputsD); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_GET_DATA_STRUCTURE_OUTPUT) { text = (translations.ReadingOutputsD); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_SET_DATA_STRUCTURE_OUTPUT) { text = (translations.SavingOutputsD); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_GET_DATA_STRUCTURE_CONFIG) { text = (translations.ReadingProgramSettingsD); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_SET_DATA_STRUCTURE_CONFIG) { text = (translations.SavingProgramSettingsD); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_1) { text = (translations.ReadingShedule+" 1..."); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_SET_DATA_STRUCTURE_HARMONOGRAM_1) { text = (translations.SavingShedule+" 1..."); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_2) { text = (translations.ReadingShedule+" 2..."); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_SET_DATA_STRUCTURE_HARMONOGRAM_2) { text = (translations.SavingShedule+" 2..."); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_3) { text = (translations.ReadingShedule+" 3..."); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_SET_DATA_STRUCTURE_HARMONOGRAM_3) { text = (translations.SavingShedule+" 3..."); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_GET_DATA_STRUCTURE_HARMONOGRAM_4) { text = (translations.ReadingShedule+" 4..."); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_SET_DATA_STRUCTURE_HARMONOGRAM_4) { text = (translations.SavingShedule+" 4..."); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_GET_DATA_STRUCTURE_SET_TIME_AND_DATA) { text = (translations.ReadingDateAndTimeD); }
            if (Communication.KodRozkazu == (int)ROZKAZY.COM_SET_DATA_STRUCTURE_SET_TIME_AND_DATA) { text = (translations.SavingDateAndTimeD); }
            return text;
        }

        /// <summary>
        /// Command categories stored as int in commandTable.Type. The values follow declaration
        /// order (SET 0, GET 1 and so on), so inserting a member shifts every later value.
        /// </summary>
        public enum Typ {
            SET,
            GET,
            INIT,
            EEPROM,
            ZERO,
            CLEAR,
            EMPTY,
            DATA,
            LOG,
            LOG_COUNT,
            ZERO_LOG,
            REINITIALIZATION_LOGIC,
            DATA_INCORRECT,
            CLEAR_CONFIGURATION,
            VERSION,
            ACTUAL_STATE
        };
    }
}
