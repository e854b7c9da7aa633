namespace proxy_curitiba {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(tcRps))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WS - NFS-e V1.0.0.1Soap", Namespace="https://www.e-governeapps2.com.br/")]
    public class WSNFSeV1001 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public WSNFSeV1001() {
            this.Url = "https://isscuritiba.curitiba.pr.gov.br/Iss.NfseWebService/nfsews.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.e-governeapps2.com.br/RecepcionarLoteRps", RequestNamespace="https://www.e-governeapps2.com.br/", ResponseNamespace="https://www.e-governeapps2.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EnviarLoteRpsResposta RecepcionarLoteRps(EnviarLoteRpsEnvio EnviarLoteRpsEnvio) {
            object[] results = this.Invoke("RecepcionarLoteRps", new object[] {
                        EnviarLoteRpsEnvio});
            return ((EnviarLoteRpsResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginRecepcionarLoteRps(EnviarLoteRpsEnvio EnviarLoteRpsEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RecepcionarLoteRps", new object[] {
                        EnviarLoteRpsEnvio}, callback, asyncState);
        }
        
        public EnviarLoteRpsResposta EndRecepcionarLoteRps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((EnviarLoteRpsResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.e-governeapps2.com.br/CancelarLoteNfse", RequestNamespace="https://www.e-governeapps2.com.br/", ResponseNamespace="https://www.e-governeapps2.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CancelarLoteNfseResposta CancelarLoteNfse(CancelarLoteNfseEnvio CancelarLoteNfseEnvio) {
            object[] results = this.Invoke("CancelarLoteNfse", new object[] {
                        CancelarLoteNfseEnvio});
            return ((CancelarLoteNfseResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginCancelarLoteNfse(CancelarLoteNfseEnvio CancelarLoteNfseEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelarLoteNfse", new object[] {
                        CancelarLoteNfseEnvio}, callback, asyncState);
        }
        
        public CancelarLoteNfseResposta EndCancelarLoteNfse(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CancelarLoteNfseResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.e-governeapps2.com.br/CancelarLoteRps", RequestNamespace="https://www.e-governeapps2.com.br/", ResponseNamespace="https://www.e-governeapps2.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CancelarLoteRpsResposta CancelarLoteRps(CancelarLoteRpsEnvio CancelarLoteRpsEnvio) {
            object[] results = this.Invoke("CancelarLoteRps", new object[] {
                        CancelarLoteRpsEnvio});
            return ((CancelarLoteRpsResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginCancelarLoteRps(CancelarLoteRpsEnvio CancelarLoteRpsEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelarLoteRps", new object[] {
                        CancelarLoteRpsEnvio}, callback, asyncState);
        }
        
        public CancelarLoteRpsResposta EndCancelarLoteRps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CancelarLoteRpsResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.e-governeapps2.com.br/BuscarUsuario", RequestNamespace="https://www.e-governeapps2.com.br/", ResponseNamespace="https://www.e-governeapps2.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string BuscarUsuario(string imu, string cnpj) {
            object[] results = this.Invoke("BuscarUsuario", new object[] {
                        imu,
                        cnpj});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginBuscarUsuario(string imu, string cnpj, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BuscarUsuario", new object[] {
                        imu,
                        cnpj}, callback, asyncState);
        }
        
        public string EndBuscarUsuario(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.e-governeapps2.com.br/ConsultarSituacaoLoteRps", RequestNamespace="https://www.e-governeapps2.com.br/", ResponseNamespace="https://www.e-governeapps2.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ConsultarSituacaoLoteRpsResposta ConsultarSituacaoLoteRps(ConsultarSituacaoLoteRpsEnvio ConsultarSituacaoLoteRpsEnvio) {
            object[] results = this.Invoke("ConsultarSituacaoLoteRps", new object[] {
                        ConsultarSituacaoLoteRpsEnvio});
            return ((ConsultarSituacaoLoteRpsResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginConsultarSituacaoLoteRps(ConsultarSituacaoLoteRpsEnvio ConsultarSituacaoLoteRpsEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConsultarSituacaoLoteRps", new object[] {
                        ConsultarSituacaoLoteRpsEnvio}, callback, asyncState);
        }
        
        public ConsultarSituacaoLoteRpsResposta EndConsultarSituacaoLoteRps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConsultarSituacaoLoteRpsResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.e-governeapps2.com.br/ConsultarNfsePorRps", RequestNamespace="https://www.e-governeapps2.com.br/", ResponseNamespace="https://www.e-governeapps2.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ConsultarNfseRpsResposta ConsultarNfsePorRps(ConsultarNfseRpsEnvio ConsultarNfseRpsEnvio) {
            object[] results = this.Invoke("ConsultarNfsePorRps", new object[] {
                        ConsultarNfseRpsEnvio});
            return ((ConsultarNfseRpsResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginConsultarNfsePorRps(ConsultarNfseRpsEnvio ConsultarNfseRpsEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConsultarNfsePorRps", new object[] {
                        ConsultarNfseRpsEnvio}, callback, asyncState);
        }
        
        public ConsultarNfseRpsResposta EndConsultarNfsePorRps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConsultarNfseRpsResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.e-governeapps2.com.br/ConsultarNfse", RequestNamespace="https://www.e-governeapps2.com.br/", ResponseNamespace="https://www.e-governeapps2.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ConsultarNfseResposta ConsultarNfse(ConsultarNfseEnvio ConsultarNfseEnvio) {
            object[] results = this.Invoke("ConsultarNfse", new object[] {
                        ConsultarNfseEnvio});
            return ((ConsultarNfseResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginConsultarNfse(ConsultarNfseEnvio ConsultarNfseEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConsultarNfse", new object[] {
                        ConsultarNfseEnvio}, callback, asyncState);
        }
        
        public ConsultarNfseResposta EndConsultarNfse(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConsultarNfseResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.e-governeapps2.com.br/ConsultarLoteRps", RequestNamespace="https://www.e-governeapps2.com.br/", ResponseNamespace="https://www.e-governeapps2.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ConsultarLoteRpsResposta ConsultarLoteRps(ConsultarLoteRpsEnvio ConsultarLoteRpsEnvio) {
            object[] results = this.Invoke("ConsultarLoteRps", new object[] {
                        ConsultarLoteRpsEnvio});
            return ((ConsultarLoteRpsResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginConsultarLoteRps(ConsultarLoteRpsEnvio ConsultarLoteRpsEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConsultarLoteRps", new object[] {
                        ConsultarLoteRpsEnvio}, callback, asyncState);
        }
        
        public ConsultarLoteRpsResposta EndConsultarLoteRps(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConsultarLoteRpsResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.e-governeapps2.com.br/CancelarNfse", RequestNamespace="https://www.e-governeapps2.com.br/", ResponseNamespace="https://www.e-governeapps2.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CancelarNfseResposta CancelarNfse(CancelarNfseEnvio CancelarNfseEnvio) {
            object[] results = this.Invoke("CancelarNfse", new object[] {
                        CancelarNfseEnvio});
            return ((CancelarNfseResposta)(results[0]));
        }
        
        public System.IAsyncResult BeginCancelarNfse(CancelarNfseEnvio CancelarNfseEnvio, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelarNfse", new object[] {
                        CancelarNfseEnvio}, callback, asyncState);
        }
        
        public CancelarNfseResposta EndCancelarNfse(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CancelarNfseResposta)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.e-governeapps2.com.br/ValidarXml", RequestNamespace="https://www.e-governeapps2.com.br/", ResponseNamespace="https://www.e-governeapps2.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ListaMensagemRetorno ValidarXml(string xml) {
            object[] results = this.Invoke("ValidarXml", new object[] {
                        xml});
            return ((ListaMensagemRetorno)(results[0]));
        }
        
        public System.IAsyncResult BeginValidarXml(string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ValidarXml", new object[] {
                        xml}, callback, asyncState);
        }
        
        public ListaMensagemRetorno EndValidarXml(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ListaMensagemRetorno)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.e-governeapps2.com.br/RecepcionarXml", RequestNamespace="https://www.e-governeapps2.com.br/", ResponseNamespace="https://www.e-governeapps2.com.br/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RecepcionarXml(string metodo, string xml) {
            object[] results = this.Invoke("RecepcionarXml", new object[] {
                        metodo,
                        xml});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginRecepcionarXml(string metodo, string xml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RecepcionarXml", new object[] {
                        metodo,
                        xml}, callback, asyncState);
        }
        
        public string EndRecepcionarXml(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class EnviarLoteRpsEnvio {
        
        public tcLoteRps LoteRps;
        
        public SignatureType Signature;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcLoteRps {
        
        public ulong NumeroLote;
        
        public string Cnpj;
        
        public string InscricaoMunicipal;
        
        public int QuantidadeRps;
        
        public Rps[] ListaRps;
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Rps))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcRps {
        
        public tcInfRps InfRps;
        
        public SignatureType Signature;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class Rps : tcRps {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcInfRps {
        
        public tcIdentificacaoRps IdentificacaoRps;
        
        public System.DateTime DataEmissao;
        
        public byte NaturezaOperacao;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<byte> RegimeEspecialTributacao;
        
        public byte OptanteSimplesNacional;
        
        public byte IncentivadorCultural;
        
        public byte Status;
        
        public tcIdentificacaoRps RpsSubstituido;
        
        public tcDadosServico Servico;
        
        public tcIdentificacaoPrestador Prestador;
        
        public tcDadosTomador Tomador;
        
        public tcIdentificacaoIntermediarioServico IntermediarioServico;
        
        public tcDadosConstrucaoCivil ContrucaoCivil;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcIdentificacaoRps {
        
        public ulong Numero;
        
        public string Serie;
        
        public byte Tipo;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ListaMensagemRetorno {
        
        public tcMensagemRetorno[] MensagemRetorno;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MensagemRetorno))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcMensagemRetorno {
        
        public string Codigo;
        
        public string Mensagem;
        
        public string Correcao;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class MensagemRetorno : tcMensagemRetorno {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class CancelarNfseResposta {
        
        public tcCancelamentoNfse Cancelamento;
        
        public MensagemRetorno[] ListaMensagemRetorno;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcCancelamentoNfse {
        
        public tcConfirmacaoCancelamento Confirmacao;
        
        public SignatureType Signature;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcConfirmacaoCancelamento {
        
        public tcPedidoCancelamento Pedido;
        
        public System.DateTime DataHoraCancelamento;
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PedidoCancelamento))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcPedidoCancelamento {
        
        public tcInfPedidoCancelamento InfPedidoCancelamento;
        
        public SignatureType Signature;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcInfPedidoCancelamento {
        
        public tcIdentificacaoNfse IdentificacaoNfse;
        
        public string CodigoCancelamento;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcIdentificacaoNfse {
        
        public ulong Numero;
        
        public string Cnpj;
        
        public string InscricaoMunicipal;
        
        public int CodigoMunicipio;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class SignatureType {
        
        public SignedInfoType SignedInfo;
        
        public SignatureValueType SignatureValue;
        
        public KeyInfoType KeyInfo;
        
        [System.Xml.Serialization.XmlElementAttribute("Object")]
        public ObjectType[] Object;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string Id;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class SignedInfoType {
        
        public CanonicalizationMethodType CanonicalizationMethod;
        
        public SignatureMethodType SignatureMethod;
        
        [System.Xml.Serialization.XmlElementAttribute("Reference")]
        public ReferenceType[] Reference;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string Id;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class CanonicalizationMethodType {
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.Xml.Serialization.XmlTextAttribute()]
        public System.Xml.XmlNode[] Any;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string Algorithm;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class SignatureMethodType {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string HMACOutputLength;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.Xml.Serialization.XmlTextAttribute()]
        public System.Xml.XmlNode[] Any;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string Algorithm;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ReferenceType {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Transform", IsNullable=false)]
        public TransformType[] Transforms;
        
        public DigestMethodType DigestMethod;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] DigestValue;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string Id;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string URI;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string Type;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class TransformType {
        
        [System.Xml.Serialization.XmlElementAttribute("XPath", typeof(string))]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public object[] Items;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string Algorithm;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class DigestMethodType {
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.Xml.Serialization.XmlTextAttribute()]
        public System.Xml.XmlNode[] Any;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string Algorithm;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class SignatureValueType {
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string Id;
        
        [System.Xml.Serialization.XmlTextAttribute(DataType="base64Binary")]
        public byte[] Value;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class KeyInfoType {
        
        [System.Xml.Serialization.XmlElementAttribute("KeyName", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("MgmtData", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("KeyValue", typeof(KeyValueType))]
        [System.Xml.Serialization.XmlElementAttribute("RetrievalMethod", typeof(RetrievalMethodType))]
        [System.Xml.Serialization.XmlElementAttribute("SPKIData", typeof(SPKIDataType))]
        [System.Xml.Serialization.XmlElementAttribute("X509Data", typeof(X509DataType))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlElementAttribute("PGPData", typeof(PGPDataType))]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public object[] Items;
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType2[] ItemsElementName;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="ID")]
        public string Id;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class EnviarLoteRpsResposta {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<ulong> NumeroLote;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DataRecebimento;
        
        public string Protocolo;
        
        public MensagemRetorno[] ListaMensagemRetorno;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class CancelarLoteNfseEnvio {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class CancelarLoteNfseResposta {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class CancelarLoteRpsEnvio {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class CancelarLoteRpsResposta {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ConsultarSituacaoLoteRpsEnvio {
        
        public tcIdentificacaoPrestador Prestador;
        
        public string Protocolo;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ConsultarSituacaoLoteRpsResposta {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ConsultarNfseRpsEnvio {
        
        public tcIdentificacaoRps IdentificacaoRps;
        
        public tcIdentificacaoPrestador Prestador;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ConsultarNfseRpsResposta {
        
        public tcCompNfse CompNfse;
        
        public MensagemRetorno[] ListaMensagemRetorno;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ConsultarNfseEnvio {
        
        public tcIdentificacaoPrestador Prestador;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<ulong> NumeroNfse;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ConsultarNfseResposta {
        
        public ListaNfse ListaNfse;
        
        public MensagemRetorno[] ListaMensagemRetorno;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ConsultarLoteRpsEnvio {
        
        public tcIdentificacaoPrestador Prestador;
        
        public string Protocolo;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ConsultarLoteRpsResposta {
        
        public ListaNfse ListaNfse;
        
        public MensagemRetorno[] ListaMensagemRetorno;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class CancelarNfseEnvio {
        
        public tcPedidoCancelamento Pedido;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class PedidoCancelamento : tcPedidoCancelamento {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ListaNfse {
        
        [System.Xml.Serialization.XmlElementAttribute("CompNfse")]
        public tcCompNfse[] CompNfse;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcCompNfse {
        
        public tcNfse Nfse;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcNfse {
        
        public tcInfNfse InfNfse;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcInfNfse {
        
        public ulong Numero;
        
        public string CodigoVerificacao;
        
        public System.DateTime DataEmissao;
        
        public tcIdentificacaoRps IdentificacaoRps;
        
        public System.DateTime DataEmissaoRps;
        
        public byte NaturezaOperacao;
        
        public byte RegimeEspecialTributacao;
        
        public byte OptanteSimplesNacional;
        
        public byte IncentivadorCultural;
        
        public System.DateTime Competencia;
        
        public ulong NfseSubstituida;
        
        public tcDadosServico Servico;
        
        public tcDadosPrestador PrestadorServico;
        
        public tcDadosTomador TomadorServico;
        
        public tcIdentificacaoIntermediarioServico IntermediarioServico;
        
        public tcIdentificacaoOrgaoGerador OrgaoGerador;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcDadosServico {
        
        public tcValores Valores;
        
        public string ItemListaServico;
        
        public int CodigoCnae;
        
        public string CodigoTributacaoMunicipio;
        
        public string Discriminacao;
        
        public int CodigoMunicipio;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcValores {
        
        public decimal ValorServicos;
        
        public decimal ValorDeducoes;
        
        public decimal ValorPis;
        
        public decimal ValorCofins;
        
        public decimal ValorInss;
        
        public decimal ValorIr;
        
        public decimal ValorCsll;
        
        public byte IssRetido;
        
        public decimal ValorIss;
        
        public decimal ValorIssRetido;
        
        public decimal OutrasRetencoes;
        
        public decimal BaseCalculo;
        
        public decimal Aliquota;
        
        public decimal ValorLiquidoNfse;
        
        public decimal DescontoIncondicionado;
        
        public decimal DescontoCondicionado;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcIdentificacaoPrestador {
        
        public string Cnpj;
        
        public string InscricaoMunicipal;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcDadosPrestador {
        
        public tcIdentificacaoPrestador IdentificacaoPrestador;
        
        public tcEndereco Endereco;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcDadosTomador {
        
        public tcIdentificacaoTomador IdentificacaoTomador;
        
        public string RazaoSocial;
        
        public tcEndereco Endereco;
        
        public tcContato Contato;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcIdentificacaoTomador {
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcCpfCnpj {
        
        public string Cpf;
        
        public string Cnpj;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcEndereco {
        
        public string Endereco;
        
        public string Numero;
        
        public string Complemento;
        
        public string Bairro;
        
        public int CodigoMunicipio;
        
        public string Uf;
        
        public string Cep;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcContato {
        
        public string Telefone;
        
        public string Email;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcIdentificacaoIntermediarioServico {
        
        public string RazaoSocial;
        
        public tcCpfCnpj CpfCnpj;
        
        public string InscricaoMunicipal;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcDadosConstrucaoCivil {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://www.e-governeapps2.com.br/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class tcIdentificacaoOrgaoGerador {
        
        public int CodigoMunicipio;
        
        public string Uf;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class ObjectType {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class KeyValueType {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class RetrievalMethodType {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class SPKIDataType {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class X509DataType {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.SerializableAttribute()]
    public class PGPDataType {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("SharpDevelop", "4.4.1.9729-7196a277")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType2 {
        
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        KeyName,
        
        KeyValue,
        
        MgmtData,
        
        PGPData,
        
        RetrievalMethod,
        
        SPKIData,
        
        X509Data,
    }
}
