<?xml version="1.0" encoding="utf-8"?>
<!--
  ログ表示用スタイルシート (LogToHTML.FileName_LogCSS)。
  HtmlTransform が作る中間 XML (<log> の下にログの各記録) を HTML にする。
  記録の要素名はタグ名 (TagNo)、属性名は属性名 (AtrNo)、T は記録時刻、TUO は UTC との差(時間)。
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>

  <xsl:template match="/log">
    <html>
      <head>
        <title>Log</title>
        <style type="text/css">
          body { font-family: sans-serif; font-size: 10pt; }
          table { border-collapse: collapse; margin: 2px 0 8px 12px; }
          td { border: 1px solid #999; padding: 1px 4px; }
          td.name { background: #eee; }
          .tag { font-weight: bold; }
        </style>
      </head>
      <body>
        <xsl:apply-templates select="*"/>
      </body>
    </html>
  </xsl:template>

  <!-- 記録 1 件: タグ名と時刻、属性の表、子の記録 -->
  <xsl:template match="*">
    <div>
      <span class="tag"><xsl:value-of select="name()"/></span>
      <xsl:if test="@T">
        <xsl:text> </xsl:text>
        <xsl:value-of select="translate(@T, 'T', ' ')"/>
      </xsl:if>
      <xsl:if test="@*[name() != 'T' and name() != 'TUO']">
        <table>
          <xsl:for-each select="@*[name() != 'T' and name() != 'TUO']">
            <tr>
              <td class="name"><xsl:value-of select="name()"/></td>
              <td><xsl:value-of select="."/></td>
            </tr>
          </xsl:for-each>
        </table>
      </xsl:if>
      <div style="margin-left: 12px;">
        <xsl:apply-templates select="*"/>
      </div>
    </div>
  </xsl:template>
</xsl:stylesheet>
