/*
 * Base for table rows. Subclasses override ReadText, and the other hooks do nothing by default.
 */
using System.Collections.Generic;

public abstract class BaseTable
{
	protected BaseTable(){}

	public virtual void			Read(){}
	public virtual void			Write(){}
	public virtual void			ReadText(List<string> lstInfo, ref int index){}
	public virtual void			WriteText(List<string> lstInfo){}
}
