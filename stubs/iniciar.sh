#!/usr/bin/env bash
# Start script of the stand-ins: builds the program, builds and starts the web service stand-in at
# http://localhost:3745/WebServicePDF.asmx when nothing answers there, installs the test certificate
# (the smart card's stand-in) and writes the per-user user.config that points the program's settings
# wsAssPDF_Hml and wsAssPDF_Prd at the stand-in; then it starts the program with its own arguments.
# Running it twice does no harm.
set -eu
raiz=$(cd "$(dirname "$0")/.." && pwd)
URL=http://localhost:3745/WebServicePDF.asmx
dotnet build "$raiz/src" -nologo -v q -clp:NoSummary >&2
if ! curl -s -o /dev/null "$URL"; then
    servico="$raiz/stubs/WebServicePDF/bin/servico"
    dotnet build "$raiz/stubs/WebServicePDF" -nologo -v q -clp:NoSummary -o "$servico" >&2
    setsid nohup dotnet "$servico/WebServicePDF.dll" --urls http://localhost:3745 --Dados "${DADOS_WS:-$raiz/stubs/dados}" \
        </dev/null >"$raiz/stubs/WebServicePDF.log" 2>&1 &
    echo $! >"$raiz/stubs/WebServicePDF.pid"
    for i in $(seq 1 150); do
        curl -s -o /dev/null "$URL" && break
        sleep 0.2
    done
fi
bash "$raiz/stubs/certificado.sh"
bin="$raiz/src/bin/Debug/net48"
hash=$(printf 'file://%s' "$bin/AssinadorDigitalPELDALIO.exe" | sha1sum | cut -c1-40)
config="${XDG_DATA_HOME:-$HOME/.local/share}/AssinadorDigitalPELDALIO/AssinadorDigitalPELDALIO.exe_Url_$hash"
mkdir -p "$config"
cat > "$config/user.config" <<CONFIG
<?xml version="1.0" encoding="utf-8"?>
<configuration>
  <configSections>
    <sectionGroup name="userSettings" type="System.Configuration.UserSettingsGroup, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089">
      <section name="AssinadorDigitalPELDALIO.Properties.Settings" type="System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" allowExeDefinition="MachineToLocalUser" requirePermission="false" />
    </sectionGroup>
  </configSections>
  <userSettings>
    <AssinadorDigitalPELDALIO.Properties.Settings>
      <setting name="wsAssPDF_Hml" serializeAs="String"><value>$URL</value></setting>
      <setting name="wsAssPDF_Prd" serializeAs="String"><value>$URL</value></setting>
    </AssinadorDigitalPELDALIO.Properties.Settings>
  </userSettings>
</configuration>
CONFIG
cd "$bin"
MONO_IOMAP=all exec mono AssinadorDigitalPELDALIO.exe "$@"
