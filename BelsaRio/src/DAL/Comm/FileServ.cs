/*
 * Runs block-by-block file transfers in both directions over a radar packet link, with one block
 * in flight at a time and an acknowledgement for each block. An outgoing file is opened by
 * SendFile, called either locally or from a peer's 0x51 request arriving at msgHandler, and
 * announced with a begin packet; after the peer's status reply, each 1300-byte block is sent once
 * the previous one is acknowledged. An incoming file starts with RequestFile, which creates the
 * local file and sends the request; the peer's begin status sets the expected length, and each
 * block is then written in order and acknowledged. One timer, started after each block, request,
 * status, acknowledgement or retransmission request is sent, drives retries on receive and aborts
 * on send; msgHandler and the timer handler serialize on syncLock.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Timers;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Core;

using BelsaRio.Models.Comm;

namespace BelsaRio.DAL.Comm
{
    /// <summary>
    /// A single stream, one set of block counters and one timer serve both directions, so starting
    /// a second transfer overwrites the state of the first.
    /// </summary>
    public class FileServ
    {
        /// <summary>
        /// START waits for the peer's reply to the begin packet and RUN sends a block on each
        /// acknowledgement; COMPLETE is never stored, because SetFTState turns a COMPLETE request
        /// into a reset to UNKNOWN.
        /// </summary>
        private enum SendFileTransferState
        {
            FT_STATE_UNKNOWN = 0, FT_STATE_START = 1, FT_STATE_RUN = 2, FT_STATE_COMPLETE = 3
        }

        /// <summary>
        /// BEGIN_RECEIVE follows our request, WAIT_NEXT_BLOCK follows the peer's announcement of
        /// the length, and RECEIVE_COMPLETE is set when bytesRemaining reaches zero or after too
        /// many timeouts.
        /// </summary>
        private enum ReceiveFileTransferState
        {
            RX_STATE_UNKNOWN = 0, BEGIN_RECEIVE = 1, WAIT_NEXT_BLOCK = 2, RECEIVE_COMPLETE = 3
        };

        // File transfers may be initiated in either direction
        private enum FileTransferDirection
        {
            FT_DIR_UNKNOWN = 0, FT_RECEIVE = 1, FT_SEND = 2
        }

        public delegate void BlockAckDelegate();
        public delegate void RunStateDelegate();
        /// <summary>
        /// Called with 0 when the last block is written or acknowledged, and with -1 when a timeout
        /// aborts the transfer.
        /// </summary>
        public delegate void TransferCompletedDelegate(int good);



        /// <summary>
        /// Starts at -1 so that the first expected block, lastRxBlock + 1, is 0.
        /// </summary>
        private int lastRxBlock;                 // sequence number of last received block
        private int currentTxBlock;              // sequence number of block last txd
        private int totalBlocks;                 // block count of file to send
        private string serveDirectory;           // directory for sending or receiving
        /// <summary>
        /// Holds the bare file name. SendFile strips the directory before the begin packet carries
        /// it, and RequestFile's name is both sent in the request and joined to serveDirectory for
        /// the local file.
        /// </summary>
        private string fileName;
        private int fileLength;                  // length in bytes of file to send; re. to receive
        private int bytesRemaining;              // bytes remaining to send or receive
        private FileStream fs;                   // send or receive file stream 
        private radarCommClassThd connected;     // radar object where events are transmitted/recieved
        private int errorCount;                  // successive transmission error count

        private SendFileTransferState SendState;
        private ReceiveFileTransferState ReceiveState;
        private FileTransferDirection transferDirection;


        private BlockAckDelegate theBlockAckDelegate;    // external message handlers
        private RunStateDelegate theRunStateDelegate;
        private TransferCompletedDelegate theTransferCompletedDelegate;
        /// <summary>
        /// msgHandler stops this timer on every incoming packet and the send helpers restart it, so
        /// it measures silence since our last packet.
        /// </summary>
        private System.Timers.Timer receiveTimer;       // timeout
        private readonly object syncLock = new object(); // serializes timer and packet handling

        public FileServ (
            string serveDirectory,
            radarCommClassThd connected,
            BlockAckDelegate theBlockAckDelegate,
            RunStateDelegate theRunStateDelegate)
        {
            fileName = null;
            fileLength = 0;
            bytesRemaining = 0;
            errorCount = 0;
            lastRxBlock = -1;
            currentTxBlock = 0;
            totalBlocks = 0;

			this.serveDirectory = serveDirectory;
			this.connected = connected;
            this.theBlockAckDelegate = theBlockAckDelegate;
            this.theRunStateDelegate = theRunStateDelegate;
            SendState = SendFileTransferState.FT_STATE_UNKNOWN;
            ReceiveState = ReceiveFileTransferState.RX_STATE_UNKNOWN;
            transferDirection = FileTransferDirection.FT_DIR_UNKNOWN;
            theTransferCompletedDelegate = null;

            // The timer counts the connection's ReadTimeout value as milliseconds; msgHandler
            // raises it to 10000 when the peer requests a file.
            receiveTimer = new System.Timers.Timer(connected.ReadTimeout);   // default receive ack timeout
            receiveTimer.Elapsed += new System.Timers.ElapsedEventHandler(receiveTimeoutEvent);
        }

        /// <summary>
        /// Uses += so several handlers can be chained; each one receives the result code of every
        /// finished or aborted transfer.
        /// </summary>
        public void AddCompletionHandler(TransferCompletedDelegate completedTransferHandler){
            theTransferCompletedDelegate += completedTransferHandler;
        }


		/// <summary>
		/// Only three transitions act: UNKNOWN to START sends the begin packet, START to RUN sends
		/// currentTxBlock, and RUN to START closes the stream and resets to UNKNOWN without sending
		/// anything. The tail runs whatever the switch did: a RUN request always calls the
		/// run-state delegate, and a COMPLETE request always closes the stream, clears the counters
		/// and stops the timer, which leaves UNKNOWN ready for the next SendFile.
		/// </summary>
		private void SetFTState(SendFileTransferState setState) {
            Console.WriteLine("SetFTState: transferState {0} setState {1}", SendState, setState);
            switch (SendState) {
                case SendFileTransferState.FT_STATE_UNKNOWN:
                    if (setState == SendFileTransferState.FT_STATE_START) {
                        SendState = setState;
                        BeginFileTransfer();
                    }
                    break;

                case SendFileTransferState.FT_STATE_START: // waiting for ack of FILEBEGIN
                    if (setState == SendFileTransferState.FT_STATE_RUN) {
                        SendState = setState;
                        // currentTxBlock is 0 here for a fresh transfer, since construction and
                        // every reset set it so.
                        SendFileBlock(currentTxBlock);
                    }
                    break;
				    
				case SendFileTransferState.FT_STATE_RUN:
                    if (setState == SendFileTransferState.FT_STATE_START) {
                        Console.WriteLine("Unexpected transition Run -> Start (where was COMPLETE?)");
                        if (fs != null) {
                            fs.Close();
                            fs = null;
                        }
						currentTxBlock = 0;
						totalBlocks = 0;
						errorCount = 0;
						SendState = SendFileTransferState.FT_STATE_UNKNOWN;
						transferDirection = FileTransferDirection.FT_DIR_UNKNOWN;
                    }
                    break;
            }
            
            if (setState == SendFileTransferState.FT_STATE_RUN) {
				if (theRunStateDelegate != null) { theRunStateDelegate(); }

            } else if (setState == SendFileTransferState.FT_STATE_COMPLETE) {
				if (fs != null) { fs.Close(); }
				fs = null;
				currentTxBlock = 0;
				totalBlocks = 0;
				errorCount = 0;
				SendState = SendFileTransferState.FT_STATE_UNKNOWN;
				transferDirection = FileTransferDirection.FT_DIR_UNKNOWN;
				receiveTimer.Stop();
            }
        }

        /// <summary>
        /// Packet layout: marker 0xff, the fixed 4-byte value, id 0x50 with sub-code 0x00, the
        /// ASCII name from offset 7 with a zero terminator, and the file length as 4 bytes at
        /// offset 71, for 75 bytes in all.
        /// </summary>
        private bool BeginFileTransfer() {
            byte[] bData = new byte[3000];

            bData[0] = 0xff;
            // Every packet this class builds starts with this same 4-byte value, which
            // BitConverter writes in the machine's byte order.
            Array.Copy(BitConverter.GetBytes(196619), 0, bData, 1, 4);
            bData[5] = 0x50;
            bData[6] = 0x00;
            int ix;
            // Encoding.ASCII turns each non-ASCII character into a single '?' byte, so the byte
            // count matches the fileName.Length used in the loop.
            byte[] fnbytes = System.Text.Encoding.ASCII.GetBytes(fileName);
            for (ix = 0; ix < fileName.Length; ix++)
            {
                bData[7+ix] = fnbytes[ix];
            }

            bData[7 + fileName.Length] = 0;
            Array.Copy(BitConverter.GetBytes(fileLength), 0, bData, 71, 4);

            int len = 75;

            connected.pcktSend(bData, len);


            return true;
        }

        // Fill a radar data packet with one block of file data and send it.
        private bool SendFileBlock(int BlockNo) {
            byte[] bData = new byte[3000];
            bData[0] = 0xff;
            Array.Copy(BitConverter.GetBytes(196619), 0, bData, 1, 4);
            bData[5] = 0x4f;
            Array.Copy(BitConverter.GetBytes(BlockNo), 0, bData, 6, 4);

            // Blocks are located by offset rather than read in sequence, so a retransmission of
            // any earlier block re-reads the right bytes; block 2, for example, starts at byte
            // 2600.
            fs.Seek(1300 * BlockNo, System.IO.SeekOrigin.Begin);

            // If no bytes are left past block 0, nothing is sent and the timer is not started.
            // Block 0 is always sent, empty for a zero-length file.
            if (fs.Read(bData, 10, 1300) <= 0 && BlockNo != 0) {
                return false; // Work is done
            }
    
            // Always 10 header bytes plus a full 1300-byte data area. A short final block is
            // padded with the zeros of the fresh buffer, and the receiver trims it using the
            // announced length.
            int size = 1310;

            // set timeout on ack
            receiveTimer.Start();
            connected.pcktSend(bData, size);
            return true;
        }


        // Open the file and alert the peer with a MSG_FILETRANS_STS packet. Once the peer
        // acknowledges, our own state machine transitions to FT_STATE_RUN where each data block
        // is acknowledged by the peer. Only one block is sent at a time.
        public bool SendFile(string FileName) {
            Console.WriteLine("Transfer file {0}", FileName);
            FileInfo filedat;

            try {
				fs = File.OpenRead(FileName);
			} catch (System.Exception e){
				Console.WriteLine(StringResources.STR_CouldNotOpenFile + e.Message);
				return false;
            }

            filedat = new FileInfo(FileName);
            // Rounds up to whole blocks: 2700 bytes gives 2, then 3 after the remainder check. An
            // empty file gives 0, yet block 0 is still sent empty, and its acknowledgement
            // completes the transfer because 0 + 1 >= 0.
            totalBlocks = (int)filedat.Length / 1300;
            if ((int)filedat.Length % 1300 != 0) {
                totalBlocks++;
            }
            Console.WriteLine("Sending file {0}, {1} bytes, {2} blocks", filedat.Name, filedat.Length, totalBlocks);

            // Only the bare name goes to the peer; the path used to open the file is not sent.
            fileName = filedat.Name;
            fileLength = (int)filedat.Length;
            transferDirection = FileTransferDirection.FT_SEND;

            // In addition to initiating the file transfer, this begins the send file state machine.
            SetFTState(SendFileTransferState.FT_STATE_START);
            // Returns true once the file has opened, whether or not SetFTState actually started
            // the transfer.
            return true;
        }

        // Request the named file from the peer.
        // A MSG_FILETRANS_REQ initiates a file transfer; when the peer begins the transfer
        // the RX state machine transitions to WAIT_NEXT_BLOCK.
        // Each received block is acknowledged to the peer. We don't send a source path.
        private bool InitiateReceive()
        {
            byte[] bData = new byte[3000];
            // Because these counters are reset here, this method doubles as the retry path: a
            // timeout in BEGIN_RECEIVE calls it again from a clean slate, while errorCount keeps
            // growing toward the abort limit.
            transferDirection = FileTransferDirection.FT_RECEIVE;
            ReceiveState = ReceiveFileTransferState.BEGIN_RECEIVE;
            lastRxBlock = -1;
            totalBlocks = 0;
            fileLength = 0;
            bytesRemaining = 0;

            bData[0] = 0xff;
            Array.Copy(BitConverter.GetBytes(196619), 0, bData, 1, 4);
            bData[5] = 0x51;
            // The name starts at offset 6, right after the packet id, with no sub-code byte; the
            // length sent is 6 header bytes plus the name plus the terminator, for example 12
            // bytes for "abcde".
            Array.Copy(System.Text.Encoding.ASCII.GetBytes(fileName), 0, bData, 6, fileName.Length);
            bData[6 + fileName.Length] = 0;

            Console.WriteLine("Send MSG_FILETRANS_REQ");
            connected.pcktSend(bData, 6 + fileName.Length + 1);
            receiveTimer.Start();
            return true;
        }

        /// <summary>
        /// Any existing file of that name in serveDirectory is deleted first, ignoring failures,
        /// because File.OpenWrite does not truncate and would otherwise leave older, longer
        /// contents behind. If the file cannot be opened for writing, a message box reports it and
        /// no request is sent.
        /// </summary>
        public bool RequestFile(string FileName) {
            fileName = FileName;
            Console.WriteLine("Request file {0}", fileName);
            try {
                File.Delete(serveDirectory + System.IO.Path.DirectorySeparatorChar + fileName);
            } catch {}
            try {
                fs = File.OpenWrite(serveDirectory + System.IO.Path.DirectorySeparatorChar + fileName);
            } catch (System.Exception e){
				MessageBox.Show(StringResources.STR_CouldNotOpenFile + e.Message);
				return false;
            }
            return InitiateReceive();
        }

        // Send a 4-byte status to the peer.
        private int sendStatus(int status)
        {
			byte[] bData = new byte[300];

			bData[0] = 0xff;
			Array.Copy(BitConverter.GetBytes(196619), 0, bData, 1, 4);
			bData[5] = 0x50;
			bData[6] = 0x04;
			Array.Copy(BitConverter.GetBytes(status), 0, bData, 7, 4);

			const int len = 7+4;
            int result = connected.pcktSend(bData, len);
            receiveTimer.Start();
			return result;
		}

        /// <summary>
        /// Sub-code 0x02 asks the peer to resend BlockNo; the timeout handler passes lastRxBlock +
        /// 1, which is the first block not yet written.
        /// </summary>
        private int reqRetrans(int BlockNo)
        {
            byte[] bData = new byte[300];
           
            bData[0] = 0xff;
            Array.Copy(BitConverter.GetBytes(196619), 0, bData, 1, 4);
            bData[5] = 0x50;
            bData[6] = 0x02;

            Array.Copy(BitConverter.GetBytes(BlockNo), 0, bData, 7, 4);

            int len = 7 + 4;
            int result = connected.pcktSend(bData, len);
            receiveTimer.Start();
            return result;
        }


        private void receiveTimeoutEvent(object source, ElapsedEventArgs e) {
            // The abort box and the completion delegate run after the lock is released: the
            // delegate takes the radar's lock on this server, which the receive thread holds while
            // it waits for syncLock in msgHandler.
            string abortMsg = null;
            lock (syncLock) {
            receiveTimer.Stop();
            // ackBlock and the sender's acknowledgement handling reset this count, so it counts
            // timeouts since the last progress.
            errorCount++;
            Console.WriteLine("Timeout {0}", errorCount);

            if (transferDirection == FileTransferDirection.FT_RECEIVE) {
                // The eleventh timeout without a reset aborts the receive; earlier timeouts retry
                // according to the state.
                if (errorCount > 10) {
                    ReceiveState = ReceiveFileTransferState.RECEIVE_COMPLETE;
                    abortMsg = "Excessive retransmissions; aborting";
                    fs.Close();
                }
                else switch (ReceiveState) {
                    case ReceiveFileTransferState.BEGIN_RECEIVE:
                        Console.WriteLine("Timeout on file request\n");
                        InitiateReceive();
                        break;
                    case ReceiveFileTransferState.WAIT_NEXT_BLOCK:
                        // Timeout on data block
                        Console.WriteLine("Timeout on block {0}\n", lastRxBlock + 1);
                        reqRetrans(lastRxBlock + 1);
                        break;
                    case ReceiveFileTransferState.RECEIVE_COMPLETE:
                        Console.WriteLine("Receive complete.\n");
                        fs.Close();
                        break;
                }
            }
            else {
                // Any timeout outside a receive, including one with no direction set, ends the
                // send at once with no retry.
                abortMsg = "File send: timeout waiting for peer";
                SetFTState(SendFileTransferState.FT_STATE_COMPLETE);
            }
            }
            if (abortMsg != null) {
                MessageBox.Show(abortMsg);
                if (theTransferCompletedDelegate != null) { theTransferCompletedDelegate(-1); }
            }
        }


        /// <summary>
        /// Dispatches MSG_FILETRANS_STS by the sub-code at RxMsg[1]. Received offsets are 5 lower
        /// than the ones used when packets are built, so a status written at offset 7 is read at 2.
        /// Unknown sub-codes return false, a value msgHandler ignores.
        /// </summary>
        private bool msgFileStatusHandler(byte[] RxMsg)
        {
            int rStatus;
            switch (RxMsg[1])
            { 
				// Peer status reply to our send file request
				case 0x04:
                    int ackResult = BitConverter.ToInt32(RxMsg, 2);
                    if (ackResult != 0) {
                        Console.WriteLine("FILETRANS_STS {0} transferState {1}", ackResult, SendState);
                    }

                    // Only START reacts: a zero status moves to RUN, which sends block 0. A
                    // nonzero status in START is only logged, which leaves the sender waiting.
                    switch (SendState) {
                     case SendFileTransferState.FT_STATE_UNKNOWN:
                     break;

                     case SendFileTransferState.FT_STATE_START:
                        if (ackResult == 0) {
                            SetFTState(SendFileTransferState.FT_STATE_RUN); 
                        } else {
                           Console.WriteLine("FT_STATE_START: Peer error {0}", ackResult);
                        }
                        break;
                     case SendFileTransferState.FT_STATE_RUN:
                       break;
					}
			    break;

				// Peer is beginning a transfer to us
            	case 0x00:
				    // The length is read at offset 66, which matches offset 71 in
				    // BeginFileTransfer's layout; replying with status 0 accepts the transfer and
				    // starts the timer for block 0.
				    lastRxBlock = -1;
			        fileLength = BitConverter.ToInt32(RxMsg, 66);
			        bytesRemaining = fileLength;
					System.Console.WriteLine("FILETRANS_STS_BEGIN: file size {0}", fileLength);
                    ReceiveState = ReceiveFileTransferState.WAIT_NEXT_BLOCK;
                    sendStatus(0);
			    break;

				// Reset both state machines
            	case 0x01:
                    // Only the two state fields are cleared; the stream, counters and timer keep
                    // their values.
                    ReceiveState = ReceiveFileTransferState.RX_STATE_UNKNOWN;
                    SendState = SendFileTransferState.FT_STATE_UNKNOWN;
                break;

            	case 0x02: 
                    rStatus = BitConverter.ToInt32(RxMsg, 2);
                    Console.WriteLine("RX FILETRANS_STS_RETRANS req. retrans {0}, {1:X} {2:X} {3:X} {4:X}", 
                            rStatus, RxMsg[2], RxMsg[3], RxMsg[4], RxMsg[5]);
                    // A retransmission is honoured only while sending and for a block from 0 to
                    // totalBlocks inclusive. It counts as an error and becomes the current block,
                    // so the next acknowledgement that is accepted must name it.
                    if ((rStatus >= 0) && (rStatus <= totalBlocks) && SendState == SendFileTransferState.FT_STATE_RUN)
                    {
                        errorCount++;
                        currentTxBlock = rStatus;
                        SendFileBlock(currentTxBlock);
                    }
                break;
        			
				// Peer acknowledged a data block
            	case 0x03:
                    rStatus = BitConverter.ToInt32(RxMsg, 2);
                    // Only an acknowledgement for the block in flight while running moves the
                    // transfer forward; stale or duplicate ones are logged and dropped.
                    if (rStatus != currentTxBlock || SendState != SendFileTransferState.FT_STATE_RUN) {
                        Console.WriteLine("FILETRANS_ACK: unexpected ACK {0}, currentTxBlock {1}", rStatus, currentTxBlock);
                    } else {
                        // With totalBlocks at 3, ack 0 sends block 1 and ack 1 sends block 2; ack
                        // 2 fails this test and passes the next one, which completes the transfer.
                        if (rStatus + 1 < totalBlocks) {
                            errorCount = 0;
                            if (theBlockAckDelegate != null) { theBlockAckDelegate(); }
                            currentTxBlock = rStatus + 1;
                            SendFileBlock(currentTxBlock);
                        }

                        if (rStatus + 1 >= totalBlocks) {
                            // COMPLETE stops the timer and closes the stream before the delegate
                            // reports 0.
                            SetFTState(SendFileTransferState.FT_STATE_COMPLETE);
                            if (theTransferCompletedDelegate != null) { theTransferCompletedDelegate(0); }
                        }
                    }
                break;

                default:
                return false;
             }
             return true;
        }

        // Send FT_BLOCK_ACK packet to Peer.
        private int ackBlock(uint BlockNo)
        {
            byte[] bData = new byte[300];
            if (theBlockAckDelegate != null) { theBlockAckDelegate(); }
            errorCount = 0;
            
            bData[0] = 0xff;
            Array.Copy(BitConverter.GetBytes(196619), 0, bData, 1, 4);
            bData[5] = 0x50;
            bData[6] = 0x03;

            Array.Copy(BitConverter.GetBytes(BlockNo), 0, bData, 7, 4);

            int len = 7 + 4;
            int result = connected.pcktSend(bData, len);
            receiveTimer.Start();
            return result;
        }


        // Write block to file, incrementing LastRxBlock counter. Any duplicate block
        // earlier than LastRxBlock counter is discarded.
        // A valid block includes a 5-byte header.
        // Return 0 on success or for a duplicate block, -1 on error.
        private int msgRxBlockHandler(byte[] RxMsg)
        {
            // The block number sits at offset 1 and the data at offset 5. The comparisons below
            // mix uint and int, so C# widens both sides to long, and a lastRxBlock of -1 correctly
            // expects block 0.
            uint BlockNo = BitConverter.ToUInt32(RxMsg, 1);
            // A block that was already written is dropped without being written or acknowledged
            // again.
            if (BlockNo < lastRxBlock + 1)
            {
                Console.WriteLine("Already received block {0}", BlockNo);
                return 0;
            }

            // A gap means a block was lost; nothing is written, and a later timeout asks for
            // lastRxBlock + 1.
            if (BlockNo > lastRxBlock + 1)
            {
                Console.WriteLine("Unexpected block {0} ({1})\n", BlockNo, lastRxBlock + 1);
                return -1;                 
            }

            int blockLen;
            // Trims the fixed 1300-byte data area to what the file still needs: for 2700 bytes,
            // blocks 0 and 1 write 1300 each, block 2 writes 100, and 0 bytes remain.
            if (bytesRemaining > 1300)
            {
                blockLen = 1300;
            }
            else
            {
                blockLen = bytesRemaining;
            }

            try {
                fs.Write(RxMsg, 5, blockLen);
            } catch (System.Exception e) {
                Console.WriteLine("Unable to write to file. {0}", e.Message);
                return -1;
            }

            // lastRxBlock and bytesRemaining change only after a successful write.
            lastRxBlock = (int)BlockNo;
            bytesRemaining -= blockLen;
            ackBlock(BlockNo);
            
            // ackBlock has just restarted the timer, so it must be stopped again when this was the
            // last block. A zero-length file completes on block 0 with nothing written.
            if (bytesRemaining <= 0) {
                ReceiveState = ReceiveFileTransferState.RECEIVE_COMPLETE;
                receiveTimer.Stop();
                fs.Close();
                if (theTransferCompletedDelegate != null) { theTransferCompletedDelegate(0); }
            }

            return 0;
        }

        // True if the path resolves to a location inside serveDirectory.
        private bool IsInServeDirectory(string path)
        {
            try {
                // An empty serveDirectory stands for the current directory.
                string baseDir = Path.GetFullPath(string.IsNullOrEmpty(serveDirectory) ? "." : serveDirectory);
                // The trailing separator stops a sibling directory whose name merely begins with
                // the base name from passing the prefix test.
                if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                    baseDir += Path.DirectorySeparatorChar;
                }
                string fullPath = Path.GetFullPath(path);
                // Case is ignored, so a path differing only in letter case counts as inside.
                return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            } catch (System.Exception) {
                // Any path that GetFullPath cannot resolve counts as outside.
                return false;
            }
        }

        /// <summary>
        /// Entry point for every received packet of this protocol. Stopping the timer first means
        /// any packet from the peer cancels the pending timeout, and the handlers restart it when
        /// they reply. Ids not handled here return false.
        /// </summary>
        public bool msgHandler(ProtoStateMachine packet) {
            byte[] bData = new byte[3000];
            lock (syncLock) {
            receiveTimer.Stop();
            packet.GetRxData(ref bData, packet.GetRxBytes);
            switch (packet.GetPacketId) {
                case 0x4f: // MSG_FILETRANS_DATA
                    msgRxBlockHandler(bData);
                    break;

                case 0x51: // MSG_FILETRANS_REQ
                     transferDirection = FileTransferDirection.FT_SEND;
                     // This 10000 ms interval stays in effect for later timeouts in either
                     // direction.
                     receiveTimer.Interval = 10000;
                     Console.WriteLine("MSG_FILETRANS_REQ: transferState {0}", SendState);
                    // Scans for the zero terminator from offset 1. For 'a', 'b', 0 after the id,
                    // iy stops at 2 and the name is "ab"; with no terminator, iy ends at
                    // bData.Length - 1 and the rest of the buffer is taken.
                    int iy = 0;
                    for (; iy < bData.Length - 1; iy++) {
                        if (bData[iy + 1] == 0) {
                            break;
                        }
                    }
                    string filename = System.Text.Encoding.ASCII.GetString(bData, 1, iy);
                    // Path.Combine returns the requested name unchanged when it is rooted, and
                    // GetFullPath resolves '..' segments, so the containment check below is what
                    // keeps requests inside serveDirectory. A rejected name is logged, and the
                    // peer gets no reply.
                    filename = System.IO.Path.Combine(serveDirectory, filename);
                    if (!IsInServeDirectory(filename)) {
                        Console.WriteLine(StringResources.STR_CouldNotOpenFile + filename);
                        break;
                    }
                    // SendFile opens the file and announces it if the send state machine is idle.
                    SendFile(filename);
                    break;

                case 0x50: // MSG_FILETRANS_STS
                    msgFileStatusHandler(bData);
                    break;
				
                default:
                    return false;
            }
            return true;
            }
        }
    }
}
