/*
 * TypeDescriptor comes to this provider for every type. For types that implement
 * INotifyPropertyChanged it hands out a Descritor, which wraps each property in a
 * PropriedadeVigiada. It also adds an EventoDeAlteracao named after each property, unless the type
 * already has an event with that name. Subscribing to such an event hooks a forwarding handler
 * onto PropertyChanged. That handler is kept in the static assinaturas table, so unsubscribing can
 * detach the same delegate. While PropriedadeVigiada.SetValue runs, it marks the component and
 * property for the current thread, and the forwarder skips the change notifications for the marked
 * pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace IxsaVan.viewModel
{
    /// <summary>
    /// Mono's WinForms bindings follow a data source through its "&lt;Property&gt;Changed" events and
    /// ignore INotifyPropertyChanged. For every type that implements INotifyPropertyChanged this
    /// provider describes one such event per property, raised from PropertyChanged, so the screens'
    /// bindings follow their view models. Registering it also lets the bindings read a decimal
    /// with the culture's thousands separator, which Mono's own converter refuses.
    /// </summary>
    public class ProvedorDeEventosDeAlteracao : TypeDescriptionProvider
    {
        /// <summary>
        /// Each forwarder is a new lambda, so removing one needs the exact delegate; the key is the
        /// component, the binding's handler and the property name. The table is static and shared
        /// across threads, hence the locks.
        /// </summary>
        private static readonly Dictionary<Tuple<object, Delegate, string>, PropertyChangedEventHandler> assinaturas = new Dictionary<Tuple<object, Delegate, string>, PropertyChangedEventHandler>();

        private ProvedorDeEventosDeAlteracao(TypeDescriptionProvider pai) : base(pai)
        {
        }

        private static bool registrado;

        /// <summary>
        /// Registers the provider once, however often it is called.
        /// </summary>
        public static void Registra()
        {
            if (registrado) return;
            registrado = true;
            // The provider is registered for typeof(object), so TypeDescriptor reaches it for
            // every type. Its parent is the provider that was already in place for object, so base
            // calls give the standard description.
            TypeDescriptor.AddProvider(new ProvedorDeEventosDeAlteracao(TypeDescriptor.GetProvider(typeof(object))), typeof(object));
            // With this attribute, TypeDescriptor.GetConverter(typeof(decimal)) returns
            // ConversorDeDecimal.
            TypeDescriptor.AddAttributes(typeof(decimal), new TypeConverterAttribute(typeof(ConversorDeDecimal)));
        }

        private class ConversorDeDecimal : DecimalConverter
        {
            public override object ConvertFrom(ITypeDescriptorContext contexto, CultureInfo cultura, object valor)
            {
                // NumberStyles.Number accepts thousands separators; under pt-BR, "1.234,56" parses
                // to 1234.56. A null culture falls back to the current one, and text that cannot
                // be parsed throws FormatException. Values that are not strings go to
                // DecimalConverter.
                return valor is string texto
                    ? decimal.Parse(texto, NumberStyles.Number, cultura ?? CultureInfo.CurrentCulture)
                    : base.ConvertFrom(contexto, cultura, valor);
            }
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type tipo, object instancia)
        {
            var descritor = base.GetTypeDescriptor(tipo, instancia);
            // Types without INotifyPropertyChanged get the parent's descriptor unchanged.
            return typeof(INotifyPropertyChanged).IsAssignableFrom(tipo) ? new Descritor(descritor) : descritor;
        }

        private class Descritor : CustomTypeDescriptor
        {
            public Descritor(ICustomTypeDescriptor pai) : base(pai)
            {
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return vigiadas(base.GetProperties());
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] atributos)
            {
                return vigiadas(base.GetProperties(atributos));
            }

            private static PropertyDescriptorCollection vigiadas(PropertyDescriptorCollection propriedades)
            {
                // Every property is wrapped, so all values written by bindings pass through
                // PropriedadeVigiada.SetValue.
                return new PropertyDescriptorCollection(propriedades.Cast<PropertyDescriptor>().Select(p => (PropertyDescriptor)new PropriedadeVigiada(p)).ToArray());
            }

            public override EventDescriptorCollection GetEvents()
            {
                return comEventosDeAlteracao(base.GetEvents());
            }

            public override EventDescriptorCollection GetEvents(Attribute[] atributos)
            {
                return comEventosDeAlteracao(base.GetEvents(atributos));
            }

            private EventDescriptorCollection comEventosDeAlteracao(EventDescriptorCollection eventos)
            {
                // The names are checked against the existing events, so a type that declares its
                // own NomeChanged event, for example, keeps it and gets no second one.
                var novos = GetProperties().Cast<PropertyDescriptor>()
                    .Where(p => eventos.Find(p.Name + "Changed", false) == null)
                    .Select(p => (EventDescriptor)new EventoDeAlteracao(p.Name));
                return new EventDescriptorCollection(eventos.Cast<EventDescriptor>().Concat(novos).ToArray());
            }
        }

        private class EventoDeAlteracao : EventDescriptor
        {
            private readonly string propriedade;

            public EventoDeAlteracao(string propriedade) : base(propriedade + "Changed", null)
            {
                this.propriedade = propriedade;
            }

            /// <summary>
            /// Reflected events report their declaring type; here object stands in because the
            /// event has no real declaring type.
            /// </summary>
            public override Type ComponentType => typeof(object);
            public override Type EventType => typeof(EventHandler);
            public override bool IsMulticast => true;

            public override void AddEventHandler(object componente, Delegate tratador)
            {
                PropertyChangedEventHandler repassa = (s, e) =>
                {
                    if (PropriedadeVigiada.IsEmEscrita(componente, propriedade)) return;
                    // A null or empty PropertyName means that all properties changed (NotifyAll
                    // sends string.Empty), so every XChanged event fires. PropertyChanged("Total")
                    // reaches only the TotalChanged handlers.
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == propriedade)
                    {
                        ((EventHandler)tratador)(componente, EventArgs.Empty);
                    }
                };
                lock (assinaturas)
                {
                    assinaturas[Tuple.Create(componente, tratador, propriedade)] = repassa;
                }
                ((INotifyPropertyChanged)componente).PropertyChanged += repassa;
            }

            public override void RemoveEventHandler(object componente, Delegate tratador)
            {
                var chave = Tuple.Create(componente, tratador, propriedade);
                lock (assinaturas)
                {
                    // Removing a pair that was never added, or was already removed, does nothing.
                    if (!assinaturas.TryGetValue(chave, out var repassa)) return;
                    assinaturas.Remove(chave);
                    ((INotifyPropertyChanged)componente).PropertyChanged -= repassa;
                }
            }
        }

        /// <summary>
        /// A property that knows when a binding is writing it: while the value a control pushes is
        /// being set, the change it raises is not sent back to the bindings of that same property
        /// (as in .NET, where a binding does not pull back the value it is pushing), so a text box
        /// is not re-formatted under the user's typing. Bindings of other properties still follow.
        /// </summary>
        private class PropriedadeVigiada : PropertyDescriptor
        {
            /// <summary>
            /// ThreadStatic gives each thread its own set, starting as null; that is why SetValue
            /// creates it lazily and IsEmEscrita checks for null.
            /// </summary>
            [ThreadStatic]
            private static HashSet<Tuple<object, string>> emEscrita;

            private readonly PropertyDescriptor pai;

            public PropriedadeVigiada(PropertyDescriptor pai) : base(pai)
            {
                this.pai = pai;
            }

            public static bool IsEmEscrita(object componente, string nome)
            {
                return emEscrita != null && emEscrita.Contains(Tuple.Create(componente, nome));
            }

            public override void SetValue(object componente, object valor)
            {
                var chave = Tuple.Create(componente, Name);
                emEscrita = emEscrita ?? new HashSet<Tuple<object, string>>();
                // Add returns false when the pair is already marked, as when a setter writes the
                // same property again. Only the outermost call then removes the mark.
                var marcou = emEscrita.Add(chave);
                try
                {
                    pai.SetValue(componente, valor);
                }
                finally
                {
                    // The finally block clears the mark even when the setter throws. A mark left
                    // behind would keep that property's changes from its bindings on this thread.
                    if (marcou) emEscrita.Remove(chave);
                }
            }

            /// <summary>
            /// Everything apart from SetValue is handed to the wrapped descriptor unchanged.
            /// </summary>
            public override Type ComponentType => pai.ComponentType;
            public override Type PropertyType => pai.PropertyType;
            public override bool IsReadOnly => pai.IsReadOnly;
            public override TypeConverter Converter => pai.Converter;
            public override bool SupportsChangeEvents => pai.SupportsChangeEvents;
            public override object GetValue(object componente) => pai.GetValue(componente);
            public override bool CanResetValue(object componente) => pai.CanResetValue(componente);
            public override void ResetValue(object componente) => pai.ResetValue(componente);
            public override bool ShouldSerializeValue(object componente) => pai.ShouldSerializeValue(componente);
            public override void AddValueChanged(object componente, EventHandler tratador) => pai.AddValueChanged(componente, tratador);
            public override void RemoveValueChanged(object componente, EventHandler tratador) => pai.RemoveValueChanged(componente, tratador);
        }
    }
}
