using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace IxsaVan.viewModel
{
    /// <summary>
    /// Mono's WinForms bindings follow a data source through its "&lt;Property&gt;Changed" events and
    /// ignore INotifyPropertyChanged. For every type that implements INotifyPropertyChanged this
    /// provider describes one such event per property, raised from PropertyChanged, so the screens'
    /// bindings follow their view models.
    /// </summary>
    public class ProvedorDeEventosDeAlteracao : TypeDescriptionProvider
    {
        private static readonly Dictionary<Tuple<object, Delegate, string>, PropertyChangedEventHandler> assinaturas = new Dictionary<Tuple<object, Delegate, string>, PropertyChangedEventHandler>();

        private ProvedorDeEventosDeAlteracao(TypeDescriptionProvider pai) : base(pai)
        {
        }

        public static void Registra()
        {
            TypeDescriptor.AddProvider(new ProvedorDeEventosDeAlteracao(TypeDescriptor.GetProvider(typeof(object))), typeof(object));
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type tipo, object instancia)
        {
            var descritor = base.GetTypeDescriptor(tipo, instancia);
            return typeof(INotifyPropertyChanged).IsAssignableFrom(tipo) ? new Descritor(descritor) : descritor;
        }

        private class Descritor : CustomTypeDescriptor
        {
            public Descritor(ICustomTypeDescriptor pai) : base(pai)
            {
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

            public override Type ComponentType => typeof(object);
            public override Type EventType => typeof(EventHandler);
            public override bool IsMulticast => true;

            public override void AddEventHandler(object componente, Delegate tratador)
            {
                PropertyChangedEventHandler repassa = (s, e) =>
                {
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
                    if (!assinaturas.TryGetValue(chave, out var repassa)) return;
                    assinaturas.Remove(chave);
                    ((INotifyPropertyChanged)componente).PropertyChanged -= repassa;
                }
            }
        }
    }
}
