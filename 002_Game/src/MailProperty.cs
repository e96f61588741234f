/*
 * Keeps a role's mail list with adding, index access and removal by index or mail ID. Init must
 * run first because it creates the list.
 */
using System.Collections.Generic;

public class MailProperty : Property
{
    //玩家个人拥有的邮件列表
    private List<Mail> m_listMail;
    
    //构造函数
    public MailProperty(Role role)
        : base(role)
    { 
        
    }
    
    //初始化
    public void Init()
    {
        m_listMail = new List<Mail>();
    }
    
    //获取玩家拥有的邮件列表
    public List<Mail> GetMailList()
    {
        return m_listMail;
    }
    
    //添加邮件
    public void AddMail(Mail m)
    {
        m_listMail.Add(m);
    }
    
    //根据index获取Mail
    public Mail GetMailByIndex(int index)
    {
        // An out-of-range index throws ArgumentOutOfRangeException.
        return m_listMail[index];
    }

    //根据index删除Mail
    public void DeleteByIndex(int index)
    {
        m_listMail.RemoveAt(index);
    }


    //查看玩家是否拥有此邮件
    public Mail GetHaveMailByID(long id)
    {
        // Returns null when no mail has that ID.
        Mail mailResult = null;
        foreach(Mail mail in m_listMail)
        {
            if(mail.GetMailID() == id)
            {
                mailResult = mail;
                break;
            }
        }
        return mailResult;
    }


    //按照MailID删除Mail邮件
    public void DeleteByID(long id)
    {
        foreach (Mail mail in m_listMail)
        {
            if (mail.GetMailID() == id)
            {
                m_listMail.Remove(mail);
                // Breaking right after Remove stops the foreach before it sees the modified list,
                // so only the first matching mail is removed.
                break;
            }
        }
    }
}
