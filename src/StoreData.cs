using gungame;
using System.IO;

/// <summary>
/// Local data kept in a file under Application.persistentDataPath; Init sets the values that stay
/// where there is no file yet.
/// </summary>
public abstract class StoreData
{
	private string fileName;
	private bool dirty;

	public StoreData(string fileName)
	{
		this.fileName = fileName;
	}

	public abstract void Init();

	public abstract void DoLoad(BinaryReader br);

	public abstract void DoSave(BinaryWriter bw);

	public void Load()
	{
		byte[] data = Archive.Read(fileName);
		if (data != null)
		{
			using (BinaryReader br = new BinaryReader(new MemoryStream(data)))
			{
				DoLoad(br);
			}
		}
	}

	public void SetDirty()
	{
		dirty = true;
	}

	/// <summary>
	/// Writes the file when something changed since the last save.
	/// </summary>
	public void AutoSave()
	{
		if (dirty)
		{
			dirty = false;
			MemoryStream ms = new MemoryStream();
			using (BinaryWriter bw = new BinaryWriter(ms))
			{
				DoSave(bw);
			}
			Archive.Save(fileName, ms.ToArray());
		}
	}

	public virtual void ResetNewDay()
	{
	}
}
