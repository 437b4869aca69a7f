/*
 * Bindable list row holding an id, a photo path and three name keys, plus read-only translated
 * forms of the names. Each translated getter looks its key up in the application's resources and
 * falls back to the key text. The constructor subscribes to LanguageSwitcher.LanguageChanged, so a
 * language switch raises PropertyChanged for the three translated properties and bindings read
 * them again.
 */
using SharedLib.Localization;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

#nullable disable
namespace SharedLib.Backend;

public class ListAbstandsMontage : INotifyPropertyChanged
{
    /// <summary>
    /// Set to -1 by the parameterless constructor.
    /// </summary>
    private int id;
    private string photo;
    private object name1;
    private object name2;
    private object name3;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The plain setters here and below raise no PropertyChanged; only a language change sends
    /// notifications.
    /// </summary>
    public int ID
    {
        get => this.id;
        set => this.id = value;
    }

    public string Photo
    {
        get => this.photo;
        set => this.photo = value;
    }

    public object Name1
    {
        get => this.name1;
        set => this.name1 = value;
    }

    public object Name2
    {
        get => this.name2;
        set => this.name2 = value;
    }

    public object Name3
    {
        get => this.name3;
        set => this.name3 = value;
    }

    /// <summary>
    /// Calls name1.ToString(), so reading this property throws when name1 is null. Assignments are
    /// ignored, and Name2uebersetzt and Name3uebersetzt work the same way.
    /// </summary>
    public object Name1uebersetzt
    {
        get => this.ubersetze(this.name1.ToString());
        set
        {
        }
    }

    public object Name2uebersetzt
    {
        get => this.ubersetze(this.name2.ToString());
        set
        {
        }
    }

    public object Name3uebersetzt
    {
        get => this.ubersetze(this.name3.ToString());
        set
        {
        }
    }

    public ListAbstandsMontage()
    {
        this.id = -1;
        this.photo = null;
        this.name1 = null;
        this.name2 = null;
        this.name3 = null;
        LanguageSwitcher.LanguageChanged += new EventHandler(this.languageChanged);
    }

    /// <summary>
    /// Chains to the parameterless constructor first, so the language subscription is made once per
    /// instance.
    /// </summary>
    public ListAbstandsMontage(
        int id,
        string foto,
        object name1,
        object name2,
        object name3)
        : this()
    {
        this.id = id;
        this.photo = foto;
        this.name1 = name1;
        this.name2 = name2;
        this.name3 = name3;
    }

    /// <summary>
    /// TryFindResource returns null when no resource has that key, and the key itself is returned
    /// then; a resource that is found is turned into text with ToString.
    /// </summary>
    private string ubersetze(string key)
    {
        object obj = Application.Current.TryFindResource(key);
        return obj == null ? key : obj.ToString();
    }

    private void languageChanged(object sender, EventArgs e)
    {
        this.OnPropertyChanged("Name1uebersetzt");
        this.OnPropertyChanged("Name2uebersetzt");
        this.OnPropertyChanged("Name3uebersetzt");
    }

    public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        // The handler is copied to a local first, so a subscriber removed between the null check
        // and the call cannot cause a call on null.
        PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if (propertyChanged == null)
            return;
        propertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
}
