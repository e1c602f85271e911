/*
 * Keeps settings and skill values in an XML save file under the app's persistent data path. The
 * parsed document stays in memory and is written back after every change. Each key is an element
 * under root that holds its value in an attribute of the same name, so the key sound is an element
 * named sound with a sound attribute. Awake builds the path and calls XmlInit, which either loads
 * the file or, on first run, creates it with default skill times and unlocks one random skill per
 * hero. All the typed DataWrite and DataRead overloads share this layout.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;

public class DataAccess : MonoBehaviour {
	
	private XmlDocument doc;
	private string _fileName = "/save.xml";
	private FileInfo _info;               
	private StreamWriter _writer;
	/// <summary>
	/// The DataWrite overloads set this while scanning for an existing key.
	/// </summary>
	private bool _exist = false;
	private string path = string.Empty;
	
	void Awake ()
	{
		// XmlInit reads _info to decide between creating and loading, so it must be set before
		// that call.
		_info = new FileInfo (Application.persistentDataPath + _fileName);
		path = Application.persistentDataPath + _fileName;
		doc = new XmlDocument ();
		// No external resources are resolved when the file is loaded.
		doc.XmlResolver = null;
		XmlInit ();
	}
	
	public void XmlInit ()
	{
		// On first run an empty root is saved to disk first, because every DataWrite below looks
		// up root and saves after each key.
		if (!_info.Exists) {
			
			XmlDeclaration dec = doc.CreateXmlDeclaration ("1.0", "UTF-8", null);
			doc.AppendChild (dec);
			
			XmlElement root = doc.CreateElement ("root");
			doc.AppendChild (root);
			doc.Save (path);

			// The defaults are three skill books and one duration for each hero and skill.
			DataWrite ("skillBook",3);
			
			DataWrite ("caocaobigtime",12);
			
			DataWrite ("caocaoSmallTime",12);

			DataWrite ("caocaoSuctionTime",12);

			DataWrite ("caocaoJumpTime",15);

			DataWrite ("caocaoFlyTime",10);

			DataWrite ("sunshangxiangBigTime",12);

			DataWrite ("sunshangxiangSmallTime",12);

			DataWrite ("sunshangxiangSuctionTime",12);

			DataWrite ("sunshangxiangJumpTime",15);

			DataWrite ("sunshangxiangFlyTime",12);

			DataWrite ("zhaoyunBigTime",15);

			DataWrite ("zhaoyunSmallTime",15);

			DataWrite ("zhaoyunSuctionTime",15);

			DataWrite ("zhaoyunJumpTime",15);

			DataWrite ("zhaoyunFlyTime",15);

			DataWrite ("guanyuBigTime",15);

			DataWrite ("guanyuSmallTime",12);

			DataWrite ("guyuSuctionTime",12);

			DataWrite ("gunyuJumpTime",15);

			DataWrite ("guyuFlyTime",10);

			DataWrite ("zhangjiaoBigTime",12);

			DataWrite ("zhangjiaoSmallTime",15);

			DataWrite ("zhangjiaoSuctionTime",12);

			DataWrite ("zhangjiaoJumpTime",15);

			DataWrite ("zhangjiaoFlyTime",10);

			// Random.Range with int arguments excludes the upper bound, so each roll picks 0 to 4.
			// One of the five skills for the hero then gets a levelDown value and an unlocked
			// flag. The same pattern repeats for each hero below.
			switch (UnityEngine.Random.Range(0,5)) 
			{
			 case 0:
				DataWrite ("levelDowncaocaoBig", 1);
				DataWrite ("caocaobiged", true);
				break;
			case 1:
				DataWrite ("levelDowncaocaoSmall", 1);
				DataWrite ("caocaosmalled", true);
				break;
			case 2:
				DataWrite ("levelDowncaocaoSuction", 1);
				DataWrite ("caocaosuctioned", true);
				break;
			case 3:
				DataWrite ("levelDowncaocaoJump", 1);
				DataWrite ("caocaojumped", true);
				break;
			case 4:
				DataWrite ("levelDowncaocaoFly", 1);
				DataWrite ("caocaoflyed", true);
				break;
			}
			

			switch (UnityEngine.Random.Range(0,5)) 
			{
			case 0:
				DataWrite ("levelDownsunBig",1);
				DataWrite ("sunshangxiangbiged",true);
				break;
			case 1:
				DataWrite ("levelDownsunSmall", 1);
				DataWrite ("sunshangxiangsmalled", true);
				break;
			case 2:
				DataWrite ("levelDownsunSuction", 1);
				DataWrite ("sunshangxiangsuctioned", true);
				break;
			case 3:
				DataWrite ("levelDownsunJump", 1);
				DataWrite ("sunshangxiangjumped", true);
				break;
			case 4:
				DataWrite ("levelDownsunFly", 2);
				DataWrite ("sunshangxiangflyed", true);
				break;
			
			}
			

			switch (UnityEngine.Random.Range(0,5)) 
			{
			case 0:
				DataWrite ("levelDownzhaoyunBig",1);
				DataWrite ("zhaoyunbiged",true);
				break;
			case 1:
				DataWrite ("levelDownzhaoyunSmall", 1);
				DataWrite ("zhaoyunsmalled", true);
				break;
			case 2:
				DataWrite ("levelDownzhaoyunSuction", 1);
				DataWrite ("zhaoyunsuctioned", true);
				break;
			case 3:
				DataWrite ("levelDownzhaoyunJump", 1);
				DataWrite ("zhaoyunjumped", true);
				break;
			case 4:
				DataWrite ("levelDownzhaoyunFly", 1);
				DataWrite ("zhaoyunflyed", true);
				break;
			}
			

			switch (UnityEngine.Random.Range(0,5)) 
			{
			case 0:
				DataWrite ("levelDownguanyuBig", 1);
				DataWrite ("guanyubiged", true);
				break;
			case 1:
				DataWrite ("levelDownguanyuSmall", 1);
				DataWrite ("guanyusmalled", true);
				break;
			case 2:
				DataWrite ("levelDownguanyuSuction", 1);
				DataWrite ("guanyusuctioned", true);
				break;
			case 3:
				DataWrite ("levelDownguanyuJump", 1);
				DataWrite ("guanyujumped", true);
				break;
			case 4:
				DataWrite ("levelDownguanyuFly", 1);
				DataWrite ("guanyuflyed", true);
				break;
			}
			

			switch (UnityEngine.Random.Range(0,5)) 
			{
			case 0:
				DataWrite ("levelDownzhangjiaoBig",1);
				DataWrite ("zhangjiaobiged",true);
				break;
			case 1:
				DataWrite ("levelDownzhangjiaoSmall", 1);
				DataWrite ("zhangjiaosmalled", true);
				break;
			case 2:
				DataWrite ("levelDownzhangjiaoSuction",1);
				DataWrite ("zhangjiaosuctioned",true);
				break;
			case 3:
				DataWrite ("levelDownzhangjiaoJump",1);
				DataWrite ("zhangjiaojumped",true);
				break;
			case 4:
				DataWrite ("levelDownzhangjiaoFly",1);
				DataWrite ("zhangjiaoflyed",true);
				break;
			}

			
		} else {
			// If the file does not parse, it is deleted and replaced with an empty root, which
			// drops every stored key. Later reads then return their defaults.
			try {
				doc.Load(path);
			} catch (XmlException e) {
				Debug.Log("xml is null"+e);
				_info.Delete ();
				doc.RemoveAll ();
				XmlDeclaration dec = doc.CreateXmlDeclaration ("1.0", "UTF-8", null);
				doc.AppendChild (dec);
				
				XmlElement root = doc.CreateElement ("root");
				doc.AppendChild (root);
				doc.Save (path);
			}
		}
	}
	
	/// <summary>
	/// Updates the first element whose name equals index and saves the file; if no element matched,
	/// it appends a new one. Either way, each call rewrites the whole file.
	/// </summary>
	public void DataWrite (string index,string val)
	{
		
		XmlNode root = doc.SelectSingleNode ("root");
		XmlNodeList xnl = root.ChildNodes;
		foreach (XmlNode xn in xnl) {
			XmlElement xe = (XmlElement)xn;
			if (xe.Name == index) {
				_exist = true;
				xe.SetAttribute (index, val.ToString ());
				doc.Save (path);
				break;
			} else {
				_exist = false;
			}
		}
		if (!_exist) {
			XmlElement total = doc.CreateElement (index);
			total.SetAttribute (index, val);
			root.AppendChild (total);
			doc.Save (path);
		}
	}


	/// <summary>
	/// Works like the string overload and stores the value through ToString.
	/// </summary>
	public void DataWrite (string index,float val)
	{
		
		XmlNode root = doc.SelectSingleNode ("root");
		XmlNodeList xnl = root.ChildNodes;
		foreach (XmlNode xn in xnl) {
			XmlElement xe = (XmlElement)xn;
			if (xe.Name == index) {
				_exist = true;
				xe.SetAttribute (index, val.ToString ());
				doc.Save (path);
				break;
			} else {
				_exist = false;
			}
		}
		
		if (!_exist) {
			XmlElement total = doc.CreateElement (index);
			total.SetAttribute (index, val.ToString());
			root.AppendChild (total);
			doc.Save (path);
		}
	}

	public void DataWrite (string index,int val)
	{
		
		XmlNode root = doc.SelectSingleNode ("root");
		XmlNodeList xnl = root.ChildNodes;
		foreach (XmlNode xn in xnl) {
			XmlElement xe = (XmlElement)xn;
			if (xe.Name == index) {
				_exist = true;
				xe.SetAttribute (index, val.ToString ());
				doc.Save (path);
				break;
			} else {
				_exist = false;
			}
		}
		
		if (!_exist) {
			XmlElement total = doc.CreateElement (index);
			total.SetAttribute (index, val.ToString());
			root.AppendChild (total);
			doc.Save (path);
		}
	}

	/// <summary>
	/// bool.ToString writes True or False, which DataReadBool parses back without regard to case.
	/// </summary>
	public void DataWrite (string index,bool val)
	{
		
		XmlNode root = doc.SelectSingleNode ("root");
		XmlNodeList xnl = root.ChildNodes;
		foreach (XmlNode xn in xnl) {
			XmlElement xe = (XmlElement)xn;
			if (xe.Name == index) {
				_exist = true;
				xe.SetAttribute (index, val.ToString ());
				doc.Save (path);
				break;
			} else {
				_exist = false;
			}
		}
		
		if (!_exist) {
			XmlElement total = doc.CreateElement (index);
			total.SetAttribute (index, val.ToString());
			root.AppendChild (total);
			doc.Save (path);
		}
	}

	/// <summary>
	/// The loop scans every child without stopping, so if a key appears twice the last one wins. A
	/// missing key returns de.
	/// </summary>
	public string DataReadString (string index,string de = "")
	{
		string str = string.Empty;
		bool _iscontain = false;
		
		XmlNode root = doc.SelectSingleNode ("root");
		XmlNodeList xnl = root.ChildNodes;
		foreach (XmlNode xn in xnl) {
			XmlElement xe = (XmlElement)xn;
			if (xe.Name == index) {
				_iscontain = true;
				str = xe.GetAttribute (index);
			}
		}
		
		if (!_iscontain) {
			str = de;
		}
		return str;
	}

	public int DataReadInt (string index, int de = 0)
	{
		int i = 0;
		bool _iscontain = false;
		
		XmlNode root = doc.SelectSingleNode ("root");
		XmlNodeList xnl = root.ChildNodes;
		foreach (XmlNode xn in xnl) {
			XmlElement xe = (XmlElement)xn;
			if (xe.Name == index) {
				_iscontain = true;
				// Int32.Parse throws a FormatException if the stored text is not an integer.
				i = System.Int32.Parse(xe.GetAttribute (index));
			}
		}
		
		if (!_iscontain) {
			i = de;
		}
		
		return i;
	}

	public float DataReadFloat (string index,float de )
	{
		float i = 0f;
		bool _iscontain = false;
		
		XmlNode root = doc.SelectSingleNode ("root");
		XmlNodeList xnl = root.ChildNodes;
		foreach (XmlNode xn in xnl) {
			XmlElement xe = (XmlElement)xn;
			if (xe.Name == index) {
				_iscontain = true;
				// float.Parse throws if the stored text is not a number.
				i = float.Parse (xe.GetAttribute (index));
			}
		}
		
		if (!_iscontain) {
			i = de;
		}
		
		return i;
	}

	public bool DataReadBool (string index,bool de = true)
	{
		bool i = false;
		bool _iscontain = false;
		
		XmlNode root = doc.SelectSingleNode ("root");
		XmlNodeList xnl = root.ChildNodes;
		foreach (XmlNode xn in xnl) {
			XmlElement xe = (XmlElement)xn;
			if (xe.Name == index) {
				_iscontain = true;
				// A missing key gives de. A stored value other than True or False makes bool.Parse
				// throw.
				i = bool.Parse (xe.GetAttribute (index));
			}
		}
		
		if (!_iscontain) {
			i = de;
		}
		
		return i;
	}
}
