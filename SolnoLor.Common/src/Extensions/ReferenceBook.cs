/*
 * A bindable lookup list of key/value strings of one of three kinds (gender, citizenship, identity
 * document) with a current selection. The constructors pick which dictionary backs the list,
 * either a built-in one or one the caller supplies. The selection is set by key or through the
 * property, and it falls back to the first entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;

namespace SolnoLor.Common.Extensions
{
    public class ReferenceBook : MvxNotifyPropertyChanged
    {
        private const string EMPTY_KEY = "";

        private KeyValuePair<string, string> _selectedItem;

        private Dictionary<string, string> _dictionary;
        /// <summary>
        /// The getter may replace an unset selection with the first entry without raising
        /// PropertyChanged. The setter raises it on every assignment, even for the same value.
        /// </summary>
        public KeyValuePair<string, string> SelectedItem
        {
            get
            {
                // Если в списке нет выбранного объекта, присваиваем первый, чтобы было что высветить
                if (_selectedItem.Equals(default(KeyValuePair<string, string>)) && Dictionary != null && Dictionary.Count > 0)
                {
                    _selectedItem = Dictionary.First();
                }

                return _selectedItem;
            }
            set { _selectedItem = value; this.RaisePropertyChanged(()=>SelectedItem); }
        }

        public Dictionary<string, string> Dictionary
        {
            get { return _dictionary; }
        }

        /// <summary>
        /// Reads SelectedItem, so on a non-empty dictionary with no selection it first picks the
        /// first entry and then compares that entry's key.
        /// </summary>
        public bool IsSelectionEmpty
        {
            get { return SelectedItem.Key == EMPTY_KEY; }
        }

        private readonly Dictionary<string, string> _citizenshipDictionary = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _idDocumentDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Only the gender list has built-in entries. The other two start empty, so a book built
        /// for them with the first constructor shows no selection.
        /// </summary>
        private readonly Dictionary<string, string> _genderDictionary = new Dictionary<string, string>
        {
            { "M", StringResources.GenderMale },
            { "F", StringResources.GenderFemale },
        };

        public ReferenceBook(ReferenceBookType type)
        {
            switch (type)
            {
                case ReferenceBookType.Gender:
                    {
                        _dictionary = _genderDictionary;

                        break;
                    }
                case ReferenceBookType.CitizenShip:
                    {
                        _dictionary = _citizenshipDictionary;

                        break;
                    }
                case ReferenceBookType.IdDocument:
                    {
                        _dictionary = _idDocumentDictionary;

                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }

        /// <summary>
        /// Stores source by reference, not as a copy, so later changes by the caller show up here.
        /// A null source leaves Dictionary null.
        /// </summary>
        public ReferenceBook(ReferenceBookType type, Dictionary<string, string> source)
        {
            switch (type)
            {
                case ReferenceBookType.Gender:
                    {
                        _dictionary = _genderDictionary = source;

                        break;
                    }
                case ReferenceBookType.CitizenShip:
                    {
                        _dictionary = _citizenshipDictionary = source;

                        break;
                    }
                case ReferenceBookType.IdDocument:
                    {
                        _dictionary = _idDocumentDictionary = source;

                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }

        /******************************** Работа с объектом *******************************/
        public void SetSelectedItemByKey(string key)
        {
            // A null or empty key leaves the selection unchanged. An unknown key selects the first
            // entry, which throws if the dictionary is empty.
            if (String.IsNullOrEmpty(key))
            {
                return;
            }

            SelectedItem = Dictionary.ContainsKey(key) ? Dictionary.FirstOrDefault(x=> x.Key == key) : Dictionary.First();
        }
    }
}
