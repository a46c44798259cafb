/*
 * Runs a chat panel that survives scene loads and talks to a chat server over one TCP socket,
 * whose port is a base port plus a room number. Start looks up the UI and joins a random room.
 * ChannelChange moves to a typed room, and a [CONNECT] system message moves to a room the server
 * names. Receive callbacks on pool threads queue each decoded read, and Update takes one queued
 * chunk per frame and splits it into length-prefixed frames for the text list. The mini and large
 * layouts are switched by toggling children of ChatWindow by name.
 */
using System;

using System.IO;
using System.Text;
using System.Net.Sockets;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChatSystem : MonoBehaviour, IpanelDepthManager
{
	/// <summary>
	/// Backing field for the singleton, set by the first instance that wakes.
	/// </summary>
	static ChatSystem Instance = null;

	public static ChatSystem instance
	{
		get{ return Instance; }
	}

	/// <summary>
	/// The first instance is kept across scene loads. Any later copy destroys its own GameObject,
	/// so only one panel owns the shared socket.
	/// </summary>
	void Awake()
	{
		if(Instance == null)
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}

		if(Instance != this)
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// True after MiniToLagePopup and false after LargeToMiniPopup.
	/// </summary>
	public bool IsLargeWindow{ set; get;}

    private string m_PlayerName;
	/// <summary>
	/// Direct children of the ChatWindow transform, which the layout methods show or hide by name.
	/// </summary>
	public List<GameObject> go_ChatWindowList;

	/// <summary>
	/// Must run before the layout and channel methods, because they use the references InitUI looks
	/// up. It ends in the mini layout.
	/// </summary>
	public void Init()
	{
		InitUI();
		
		label_SubmitBtn.text = Localization.instance.Get("ChatChannelMove");
		
		LargeToMiniPopup();
	}
	/// <summary>
	/// These names are compared with the names of ChatWindow's children in the layout methods.
	/// </summary>
	string  ChannelMoving = "ChannelMoving";
	string  ChatWindowName = "MiniChatWindow";
	string  ChatTextListName = "Text List";
	
	string  ChatTextAreaLabelName = "LabelTextArea";

	/// <summary>
	/// Each reference is looked up only while it is still null, so repeated calls keep earlier
	/// references. objChatArea and textList both come from the same "Text List" child. A missing
	/// child makes the lookup chain throw.
	/// </summary>
	void InitUI()
	{
		Transform objThisTranform = transform.FindChild("ChatWindow");

		if(objChatArea == null )			objChatArea = objThisTranform.FindChild("Text List").gameObject;
		if(label_SubmitBtn == null )		label_SubmitBtn = objThisTranform.FindChild("SubmitBtn").FindChild("LabelText").GetComponent<UILabel>();

		if(Input_Channel == null)			Input_Channel = objThisTranform.FindChild("InputChannel").GetComponent<UIInput>();
		if(textList == null)				textList = objThisTranform.FindChild("Text List").GetComponent<UITextList>();
		if(label_InputText == null)			label_InputText = objThisTranform.FindChild("ChannelMoving").FindChild("InputText").FindChild("UILabel").GetComponent<UILabel>();

		if(label_channelText == null)		label_channelText = objThisTranform.FindChild("InputChannel").FindChild("UILabel").GetComponent<UILabel>();
		if(go_mChannelMoving == null)		go_mChannelMoving = objThisTranform.FindChild("ChannelMoving").gameObject;
		
		// The list is rebuilt only when it is empty, so a list set in the Inspector is kept as it
		// is.
		if(go_ChatWindowList.Count <= 0)
		{
			go_ChatWindowList = new List<GameObject>();

			int childCount = transform.FindChild("ChatWindow").childCount;
			for (int i=0; i<childCount; ++i) 
			{
				go_ChatWindowList.Add(objThisTranform.GetChild(i).gameObject);
			}
		}
	}
	
	/// <summary>
	/// Hides every child, then shows only the mini window and the text list, so the channel-moving
	/// panel stays closed. The text list gets a one-line label 170 wide, a 170 by 10 area and no
	/// scroll wheel. UpdateVisibleText reflows the lines that are kept to the new size.
	/// </summary>
	public void LargeToMiniPopup()
	{
		IsLargeWindow = false;

		foreach( GameObject _obj in go_ChatWindowList) 
		{
			_obj.SetActive(false);

			if(_obj.name == ChatWindowName || _obj.name == ChatTextListName)
			{
				_obj.SetActive(true);
				
				if(_obj.name == ChatTextListName)
				{
					_obj.SetActive(true);
					
					_obj.transform.FindChild("UISlicedSpriteFront").gameObject.SetActive(false);
					Transform labelTextObj = _obj.transform.FindChild( ChatTextAreaLabelName ).transform;
					UILabel	label = labelTextObj.GetComponent<UILabel>();
					label.transform.localPosition = new Vector3( -40, 95, label.transform.localPosition.z );
					label.lineWidth = 170;
					label.maxLineCount = 1;
					
					label.gameObject.SetActive(true);
					
					UITextList textlist = _obj.GetComponent<UITextList>();
					textlist.maxWidth = 170;
					textlist.maxHeight = 10;
					textlist.UpdateVisibleText();
					
					textlist.supportScrollWheel = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Shows every child except the mini window and the channel-moving panel. The text list gets a
	/// 280 by 120 area, a label maxLineCount of 0 instead of 1, and the scroll wheel.
	/// </summary>
	public void MiniToLagePopup()
	{
		IsLargeWindow = true;

		foreach( GameObject _obj in go_ChatWindowList) 
		{
			_obj.SetActive(true);

			if(_obj.name == ChatWindowName || _obj.name == ChannelMoving)
			{
				_obj.SetActive(false);
			}
			
			if(_obj.name == ChatTextListName)
			{
				_obj.transform.FindChild("UISlicedSpriteFront").gameObject.SetActive(true);
				Transform labelTextObj = _obj.transform.FindChild( ChatTextAreaLabelName ).transform;
				UILabel tempLabel = labelTextObj.GetComponent<UILabel>();
				
				labelTextObj.gameObject.SetActive(true);
				tempLabel.transform.localPosition = new Vector3( -124, 67, tempLabel.transform.localPosition.z );
				tempLabel.lineWidth = 230;
				tempLabel.maxLineCount = 0;
				
				UITextList textlist = _obj.GetComponent<UITextList>();
				textlist.maxWidth = 280;
				textlist.maxHeight = 120;
				textlist.UpdateVisibleText();
				
				textlist.supportScrollWheel = true;
			}
		}	
	}
	
	public void OnClose()
	{
		gameObject.SetActive(false);
	}
	
	public void OnOpen()
	{
		gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Opens the input panel whose text ChannelChange reads.
	/// </summary>
	public void ChannelSelect()
	{
		go_mChannelMoving.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Empty, non-numeric or out-of-range input returns early and keeps the current connection.
	/// Otherwise it closes the socket, clears the list, posts the room notice and connects to
	/// CONSTANT.PORT plus the channel, so channel 7 uses PORT+7. The panel is hidden whether or not
	/// setupSocket connects.
	/// </summary>
	public void ChannelChange()
	{
		UIInput textInput = go_mChannelMoving.transform.FindChild("InputText").GetComponent<UIInput>();
		if(string.IsNullOrEmpty(textInput.label.text)) return;
		int iChannel;
		if(!int.TryParse(textInput.label.text, out iChannel)) return;
		
		// Accepts rooms 1 to 998.
		if(iChannel >= 999 || iChannel < 1)
			return;
		
		closeSocket();
		
		textList.Clear();
		textList.textLabel.text = iChannel.ToString() + Localization.instance.Get("ChatRoomNumber");
		
		setupSocket(CONSTANT.HOST, CONSTANT.PORT+iChannel);
		label_channelText.text = iChannel.ToString();
		
		go_mChannelMoving.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The integer form of Unity's random range excludes the maximum, so rooms run from
	/// CHAT_RAND_STARTSEED to 999.
	/// </summary>
	int GetRandomChatRoomJoinSeed()
	{
		int _minVal = CONSTANT.CHAT_RAND_STARTSEED;
		int _maxVal = 1000;

		int dRandom = UnityEngine.Random.RandomRange(_minVal,_maxVal);
		return dRandom;
	}

	/// <summary>
	/// Joins a random room and shows its number in the channel label. It is called from Start and
	/// from Reconnect.
	/// </summary>
	public void OnConnect()
	{
		// 이미 접속되어 있는건 소캣 연결을 끊는다.
		closeSocket();
		
		int rand = GetRandomChatRoomJoinSeed();
		int dPort = CONSTANT.PORT + rand;
		
		label_channelText.text = rand.ToString();
		
		setupSocket(CONSTANT.HOST, dPort);

	}
	
	/// <summary>
	/// Takes an absolute port rather than a room number, and leaves the channel label unchanged.
	/// </summary>
	public void OnConnectEx(int iPort)
	{
		// 이미 접속되어 있는건 소캣 연결을 끊는다.
		closeSocket();
		
		socketReady = false;

		int dPort = iPort;
		
		setupSocket(CONSTANT.HOST, dPort);
	}
	
	/// <summary>
	/// Runs when the server answers SERVER_BUSY, and picks a new random room.
	/// </summary>
	void Reconnect()
	{
		closeSocket();
		socketReady = false;
		
		OnConnect();
	}
	
	/// <summary>
	/// The header is the UTF-8 byte count, right-aligned in 4 characters, so "hi" is sent as "
	/// 2hi". The buffer is 4 bytes plus the payload.
	/// </summary>
	public void SendChat(string _sMsg)
	{		
		byte[] chatMsg = Encoding.UTF8.GetBytes( _sMsg );
		
		string length = string.Format("{0, 4:0}", chatMsg.Length);
		byte[] header = Encoding.UTF8.GetBytes( length );
		
		byte[] theLine = new byte[4 + chatMsg.Length];
		System.Buffer.BlockCopy(header, 0, theLine, 0, header.Length);
		System.Buffer.BlockCopy(chatMsg, 0, theLine, header.Length, chatMsg.Length);
		
		WriteStringByte( theLine );
	}
	
	/// <summary>
	/// Starts an asynchronous send that WriterThread completes. Exceptions thrown while starting
	/// it, for example with no socket yet, are logged and the message is dropped.
	/// </summary>
	public void WriteStringByte(byte[] theLine)
	{
		try
		{
			mySocket.BeginSend(theLine , 0 , theLine.Length , SocketFlags.None,
			                                  new AsyncCallback(WriterThread) ,mySocket);
		}
		catch(Exception e)
		{
			Debug.Log ("(Network: WriteString) Socket error: "+e);
		}
	}
	
	private string sSendMsg = string.Empty;
	private string sTotMsg = string.Empty;
	
	/// <summary>
	/// Polls the receive queue once per frame on the main thread.
	/// </summary>
	void Update()
	{
		CheckRecieve();
	}

	/// <summary>
	/// Counts bytes with Encoding.Default, not with the UTF-8 used on the wire.
	/// </summary>
	int GetStringLength(string str)
	{
		string temp_str = str;
		byte[] by = System.Text.Encoding.Default.GetBytes(temp_str);
		return by.Length;
	}
	
	/// <summary>
	/// Static, so the static callbacks and every instance share one connection. setupSocket
	/// replaces it.
	/// </summary>
	static System.Net.Sockets.Socket mySocket;
	/// <summary>
	/// Set only after Connect and the first BeginReceive succeed. closeSocket does nothing while it
	/// is false.
	/// </summary>
	bool socketReady = false;

    GameObject objChatArea;

	UILabel label_SubmitBtn;

	UIInput Input_Channel;	
	UITextList textList;
	
	UILabel label_InputText;
	UILabel label_channelText;

	GameObject go_mChannelMoving;
	
	GameObject labelIP;
	GameObject labelPort;
	GameObject labelSendMsg;
	
	/// <summary>
	/// Init runs before OnConnect so the channel label exists when OnConnect writes the room
	/// number.
	/// </summary>
	void Start()
	{
		labelSendMsg = GameObject.Find("SendMessage");
		Init();
		OnConnect();
	}
	
	/// <summary>
	/// One shared 1 KB buffer that each receive refills. A single read can hold part of a frame or
	/// several frames.
	/// </summary>
	static byte[] recievebuffer = new byte[1024];
	
	/// <summary>
	/// Filled by ReaderThread on pool threads and drained by CheckRecieve on the main thread, both
	/// under RecieveQueueLocker.
	/// </summary>
	static Queue<string> RecieveQueue = new Queue<string>();
	private static readonly object RecieveQueueLocker = new object();
	/// <summary>
	/// Dequeues at most one chunk per call. A 1-character chunk is logged as invalid, and 2- or
	/// 3-character chunks are dropped.
	/// </summary>
	void CheckRecieve()
	{
		string recieve_str = string.Empty;
		
		lock(RecieveQueueLocker)
		{
			if(RecieveThreadFree && RecieveQueue.Count > 0)
			{
				recieve_str = RecieveQueue.Dequeue();
			}
		}
		
		if(!string.IsNullOrEmpty(recieve_str))
		{
			int iSize = recieve_str.Length;
			
			if(iSize >= 2)
			{
				if(iSize < 4)
				{
					//4byte 형식이어야 하지만...버그
					return;	//
				}
				
				// size : 4byte = msg length : maxsize(100byte)
				int iPosition = 0;
				// Each frame is a 4-character length header followed by the payload, its length in
				// UTF-8 bytes. A header that is not a number, or not in 1..100, discards the rest of
				// the chunk. A header of "   5" followed by "hello" puts the next frame at position 9.
				while(iPosition + 4 < iSize)
				{
					string _sHeader = recieve_str.Substring(iPosition, 4);
					int _iLength = 0;
					try
					{
						// int.Parse accepts leading spaces, so a header of "  12" gives 12.
						_iLength = int.Parse(_sHeader);
					}
					catch (System.Exception e)
					{
						return;
					}
					
					if(_iLength < 1 || _iLength > 100)
						return;
					
					// The frame is the header and the characters its length in bytes decodes to.
					byte[] _payload = Encoding.UTF8.GetBytes(recieve_str.Substring(iPosition + 4));
					string _sFrame = _sHeader + Encoding.UTF8.GetString(_payload, 0, Math.Min(_iLength, _payload.Length));
					
					// Both paths trim the frame and remove as many characters as the length has
					// digits. "   5hello" becomes "hello".
					if(CatchSystemMessage(_sFrame, _iLength) == false)
					{
						char[] length_string = _iLength.ToString().ToCharArray();
						string _sMsg = _sFrame.Trim();
						_sMsg = _sMsg.Remove(0, length_string.Length);
						
						// Reconnects to another random room and drops the rest of the chunk.
						if("SERVER_BUSY" == _sMsg)
						{
							Reconnect();
							return;
						}

						Debug.Log("get msg=" + _sMsg);
						// objChatArea is the same Text List object that textList refers to.
						objChatArea.GetComponent<UITextList>().Add(_sMsg);
					}
					
					iPosition = iPosition + _sFrame.Length;
				}
			}
			else
			{
				Debug.Log("Invalid Message Length:" + recieve_str);
			}
		}
	}
	
	/// <summary>
	/// Returns false, so the text is shown as chat, when "[" is missing, "[" is the first character
	/// after the header is stripped, or "]" is missing. Any other bracketed tag returns true and is
	/// not shown. The tag is upper-cased first, so "[connect]" also matches. Only CONNECT acts: a
	/// room from 1 to 1000 reconnects to PORT plus that room.
	/// </summary>
	bool CatchSystemMessage(string _msg, int _len)
	{
		char[] length_string = _len.ToString().ToCharArray();
		_msg = _msg.Trim();
		_msg = _msg.Remove(0, length_string.Length);
		
		
		string upperMsg = _msg.ToUpper();
		string sFind = "[";
		int iStartFind = upperMsg.IndexOf(sFind);
		int iEndFind = 0;
		
		if(iStartFind > 0)
			iEndFind = upperMsg.IndexOf("]");
		
		if(iStartFind <= 0 || iEndFind <= 0)
		{
			return false;
		}
		
		string sSubString = upperMsg.Substring(iStartFind+1, iEndFind-iStartFind-1);
		if(sSubString == "CONNECT")
		{
			// [CONNECT] RoomID
			string sSubRoomID = upperMsg.Substring(13, _msg.Length-13);
			int iRoomID = int.Parse(sSubRoomID);
			if(iRoomID < 1  || iRoomID > 1000)
			{
				return true;
			}

			Debug.Log("Reconnect Rooom ID : " + sSubRoomID);
			
			OnConnectEx(CONSTANT.PORT+iRoomID);
		}

		return true;;
	}
	
	/// <summary>
	/// Closes the shared socket when the application quits.
	/// </summary>
	void OnApplicationQuit()
	{
		closeSocket();
	}
	
	/// <summary>
	/// Connect blocks the calling thread, which is the main thread from Start and from the channel
	/// methods. Any failure is logged, leaves socketReady false and returns false.
	/// </summary>
	public bool setupSocket(string Host , int Port)
	{
		int failCount = 0;
		try
		{
			failCount++;
			mySocket = new Socket(AddressFamily.InterNetwork , SocketType.Stream , ProtocolType.Tcp);
			mySocket.Connect (Host , Port);
			Debug.Log ("Connected.");
			
			mySocket.BeginReceive(recievebuffer , 0 , recievebuffer.Length , SocketFlags.None ,
			                      new AsyncCallback(ReaderThread) , mySocket);
			
			Debug.Log("Reader Thread Started.");
			
			socketReady = true;
			
			return true;
		}
		catch(Exception e)
		{
			Debug.Log ("Connection attempts: " + failCount.ToString());
			
			socketReady = false;
		}
		return false;
	}
	
	/// <summary>
	/// A null socket throws inside the try, so the method returns false. Socket.Connected reflects
	/// the state as of the last operation.
	/// </summary>
	public bool Connected()
	{
		try
		{
			if(mySocket.Connected)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		catch(Exception e)
		{
			Debug.Log("Socket Error on Connection Check: "+e);
			return false;
		}
	}
	
	/// <summary>
	/// CheckRecieve dequeues only while this is true.
	/// </summary>
	static bool RecieveThreadFree = true;
	private static readonly object RecieveBufferLocker = new object();
	private static readonly object RecieveThreadLocker = new object();

	/// <summary>
	/// Runs on a pool thread. It copies only the bytes received, decodes them as UTF-8, and queues
	/// the text for Update. It then re-arms the receive on the socket it read from, so a socket
	/// closed by a channel move stops here. An empty read (the server closed) ends the reading.
	/// </summary>
	private static void ReaderThread(IAsyncResult AR)
	{
		try
		{
			Socket handler = (Socket)AR.AsyncState;
			int recieve = handler.EndReceive(AR);
			// 0 bytes: the server closed the connection; reading again would complete at once, without end.
			if (recieve == 0) return;
			
			byte[] recbuf = new byte[recieve];
			Array.Copy(recievebuffer, recbuf, recieve);
			
			string recieve_str = Encoding.UTF8.GetString(recbuf);
			lock(RecieveQueueLocker)
			{
				RecieveQueue.Enqueue(recieve_str);
			}
			
			try
			{			
				handler.BeginReceive(recievebuffer , 0 , recievebuffer.Length , SocketFlags.None ,
				                          new AsyncCallback(ReaderThread) , handler);
			}
			catch(Exception e)
			{
				Debug.Log ("(Reader Thread: Start Next) Socket error: "+e);
			}
		}
		catch(Exception e)
		{
			Debug.Log ("(Reader Thread: Begin) Socket error: "+e);
		}
		
	}
	
	/// <summary>
	/// Completes, on a pool thread, a send started by WriteStringByte or WriteString.
	/// </summary>
	private static void WriterThread(IAsyncResult AR)
	{
		Socket tempSock = (Socket) AR.AsyncState;
		tempSock.EndSend(AR);		
	}
	
	/// <summary>
	/// Sends raw UTF-8 with no length header, unlike SendChat.
	/// </summary>
	public void WriteString(string theLine)
	{
		byte[] theBytes = Encoding.UTF8.GetBytes(theLine);
		try
		{
			mySocket.BeginSend(theBytes , 0 , theBytes.Length , SocketFlags.None ,
			                                  new AsyncCallback(WriterThread) ,mySocket);
		}
		catch(Exception e)
		{
			Debug.Log ("(Network: WriteString) Socket error: "+e);
		}
	}
	
	/// <summary>
	/// Closing the socket makes its pending receive complete, and ReaderThread then logs the error
	/// and stops.
	/// </summary>
	public void closeSocket()
	{
		if(socketReady == false)
			return;

		try
		{
			mySocket.Close();
		}
		catch(Exception e)
		{
			Debug.Log ("Close Socket Failed: "+e);
		}
		
		socketReady = false;
	}

	/// <summary>
	/// Back and close both return to the mini layout.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		LargeToMiniPopup();
	}

	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
